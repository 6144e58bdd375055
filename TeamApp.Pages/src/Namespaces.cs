// Namespaces the pages import that hold nothing the pages use. A namespace with no type doesn't
// carry from one project to another, so they are declared here, where they are imported.
namespace TeamWork.Logging { }
namespace TeamApp.Models.Configuration.Validator { }
namespace TeamApp.Models.Enumerations { }
namespace TeamApp.Services.Interfaces.Http { }
namespace TeamApp.Services.WebServices { }
namespace TeamApp.Pages.Employee { }
namespace Microsoft.Maui.Graphics { }
