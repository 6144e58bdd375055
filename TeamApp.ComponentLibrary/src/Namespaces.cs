// The pages import these namespaces of the component library but use nothing in them; a namespace
// of a referenced assembly is only seen through a type, so each holds an empty one.
namespace TeamApp.ComponentLibrary.Components.Button
{
    public static class ButtonComponents { }
}

namespace TeamApp.ComponentLibrary.Components.Grid
{
    // Imported with `using static` as well.
    public static class ColumnBase { }
}

namespace TeamApp.ComponentLibrary.Components.Modal
{
    public static class ModalComponents { }
}

namespace TeamApp.ComponentLibrary.Components.Inputs
{
    public static class InputComponents { }
}

namespace TeamApp.ComponentLibrary.Components.Inputs.Telerik
{
    public static class TelerikInputComponents { }
}

namespace TeamApp.ComponentLibrary.Helpers
{
    public static class ComponentHelpers { }
}
