// Stands in for Telerik UI for Blazor: TelerikRadioGroup, plain radio buttons over Data.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Services;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components
{
    public class TelerikRadioGroup<TItem, TValue> : TelerikInputBase<TValue>
    {
        private readonly string name = "radio-" + Guid.NewGuid().ToString("N");

        [Parameter] public IEnumerable<TItem> Data { get; set; }
        /// <summary>
        /// No default here: a missing TextField or ValueField uses the item itself, whereas Telerik
        /// reads properties named Text and Value.
        /// </summary>
        [Parameter] public string TextField { get; set; }
        [Parameter] public string ValueField { get; set; }
        [Parameter] public RadioGroupLayout Layout { get; set; } = RadioGroupLayout.Vertical;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "class", "k-radio-list " + Class);
            foreach (TItem item in Data ?? Enumerable.Empty<TItem>())
            {
                TValue value = ValueConverter.To<TValue>(item.GetFieldValue(ValueField));
                builder.OpenElement(3, "label");
                builder.AddAttribute(4, "class", Layout == RadioGroupLayout.Horizontal ? "form-check form-check-inline" : "form-check");
                builder.OpenElement(5, "input");
                builder.AddAttribute(6, "type", "radio");
                builder.AddAttribute(7, "class", "form-check-input");
                builder.AddAttribute(8, "name", name);
                builder.AddAttribute(9, "disabled", !Enabled);
                builder.AddAttribute(10, "checked", Equals(value, Value));
                builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => SetValueAsync(value)));
                builder.CloseElement();
                builder.AddContent(12, " " + item.GetFieldValue(TextField));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
