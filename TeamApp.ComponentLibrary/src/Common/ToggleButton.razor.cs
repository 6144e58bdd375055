/*
 * Holds an on/off toggle whose state comes from the parent, with a callback for reporting a
 * changed value.
 */
using Microsoft.AspNetCore.Components;

namespace TeamApp.ComponentLibrary.Components.Common
{
    public partial class ToggleButton : ComponentBase
    {
        [Parameter]
        public bool Selected { get; set; }

        [Parameter]
        public EventCallback<bool> OnSelectedChanged { get; set; }

        /// <summary>
        /// Only false yields "Off"; any true value yields "On".
        /// </summary>
        private string GetDisplayValue(bool val)
        {
            return val == false ? "Off" : "On";
        }
    }
}
