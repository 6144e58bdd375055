// Stands in for Telerik UI for Blazor: TelerikValidationMessage, the form's messages for the field For names.
using Microsoft.AspNetCore.Components.Forms;

namespace Telerik.Blazor.Components
{
    public class TelerikValidationMessage<TValue> : ValidationMessage<TValue>
    {
    }
}
