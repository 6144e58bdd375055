// Stands in for Telerik UI for Blazor: TelerikDropDownList, a plain select over Data.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Services;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Each item shows its TextField and stands for its ValueField. DefaultText, when given, is a
    /// first option that stands for the default value.
    /// </summary>
    public class TelerikDropDownList<TItem, TValue> : TelerikInputBase<TValue>
    {
        [Parameter] public IEnumerable<TItem> Data { get; set; }
        /// <summary>
        /// TextField and ValueField have no defaults in this stub. In Telerik's drop-down list they
        /// fall back to "Text" and "Value" when they are not set.
        /// </summary>
        [Parameter] public string TextField { get; set; }
        [Parameter] public string ValueField { get; set; }
        [Parameter] public string DefaultText { get; set; }
        [Parameter] public string FillMode { get; set; }
        [Parameter] public string Size { get; set; }
        /// <summary>
        /// DropDownListSettings is accepted but never rendered here. In Telerik's component it
        /// holds the popup settings.
        /// </summary>
        [Parameter] public RenderFragment DropDownListSettings { get; set; }

        private List<TItem> items = new();

        protected override void OnParametersSet() => items = Data?.ToList() ?? new List<TItem>();

        private TValue ItemValue(TItem item) => ValueConverter.To<TValue>(item.GetFieldValue(ValueField));

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            int selected = items.FindIndex(item => Equals(ItemValue(item), Value));
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "class", "k-dropdownlist form-select " + (Size == "lg" ? "form-select-lg " : "") + Class);
            builder.AddAttribute(3, "style", WidthStyle);
            builder.AddAttribute(4, "disabled", !Enabled);
            builder.AddAttribute(5, "value", selected < 0 ? "" : selected.ToString());
            builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelect));
            if (DefaultText != null || selected < 0)
            {
                builder.OpenElement(7, "option");
                builder.AddAttribute(8, "value", "");
                builder.AddContent(9, DefaultText);
                builder.CloseElement();
            }
            for (int i = 0; i < items.Count; i++)
            {
                builder.OpenElement(10, "option");
                builder.AddAttribute(11, "value", i);
                builder.AddContent(13, items[i].GetFieldValue(TextField)?.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private Task OnSelect(ChangeEventArgs e)
        {
            string index = e.Value?.ToString();
            return SetValueAsync(string.IsNullOrEmpty(index) ? default : ItemValue(items[int.Parse(index)]));
        }
    }
}
