// Stands in for Telerik UI for Blazor: what its date and time pickers share, drawn as native date/time inputs.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Services;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// TValue is DateTime or DateTime?. The native input shows the date in the browser's own format;
    /// Format is kept for the pages' sake.
    /// </summary>
    public abstract class TelerikDateInputBase<TValue> : TelerikInputBase<TValue>
    {
        [Parameter] public DateTime Min { get; set; } = new DateTime(1900, 1, 1);
        [Parameter] public DateTime Max { get; set; } = new DateTime(2099, 12, 31);
        [Parameter] public string Format { get; set; }
        [Parameter] public string Size { get; set; }
        [Parameter] public string Placeholder { get; set; }

        protected abstract string InputType { get; }
        protected abstract string InputFormat { get; }
        protected virtual bool UsesLimits => true;

        /// <summary>The picked value; a time picker keeps the date of the value it had.</summary>
        protected virtual DateTime Picked(DateTime parsed) => parsed;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", InputType);
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", "k-datepicker form-control " + (Size == "sm" ? "form-control-sm " : "") + Class);
            builder.AddAttribute(4, "style", WidthStyle);
            builder.AddAttribute(5, "placeholder", Placeholder);
            builder.AddAttribute(6, "disabled", !Enabled);
            if (UsesLimits)
            {
                builder.AddAttribute(7, "min", ValueConverter.ToInput(Min, InputFormat));
                builder.AddAttribute(8, "max", ValueConverter.ToInput(Max, InputFormat));
            }
            builder.AddAttribute(9, "value", ValueConverter.ToInput(Value, InputFormat));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputChange));
            builder.CloseElement();
        }

        private Task OnInputChange(ChangeEventArgs e)
        {
            string text = e.Value?.ToString();
            if (string.IsNullOrEmpty(text))
            {
                // A DateTime cannot be emptied, so it keeps its value.
                return Nullable.GetUnderlyingType(typeof(TValue)) != null ? SetValueAsync(default) : Task.CompletedTask;
            }
            return SetValueAsync(ValueConverter.To<TValue>(Picked(ValueConverter.To<DateTime>(text))));
        }
    }
}
