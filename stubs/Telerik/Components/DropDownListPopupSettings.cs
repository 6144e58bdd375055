// Stands in for Telerik UI for Blazor: the popup size settings of a dropdown; a plain select needs none.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class DropDownListPopupSettings : ComponentBase
    {
        [Parameter] public string Height { get; set; }
        [Parameter] public string MaxHeight { get; set; }
        [Parameter] public string MinHeight { get; set; }
    }
}
