// Namespaces that files of this part import without using a type from them.
namespace TeamApp.Helpers.Static { }
namespace TeamWork.Client.MAUI.Data { }
namespace TeamWork.Client.MAUI.Data.Base { }
namespace TeamWork.Models { }
