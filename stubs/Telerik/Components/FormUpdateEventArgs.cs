// Stands in for Telerik UI for Blazor: what TelerikForm's OnUpdate reports, the model and the changed field.
namespace Telerik.Blazor.Components
{
    public class FormUpdateEventArgs
    {
        public object Model { get; set; }
        public string FieldName { get; set; }
    }
}
