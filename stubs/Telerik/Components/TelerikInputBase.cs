// Stands in for Telerik UI for Blazor: the value binding its inputs share.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Value, ValueChanged and ValueExpression bind the value both ways. Inside a form the change
    /// is reported to its EditContext, so validation and the form's OnUpdate see it; OnChange
    /// follows once the new value is set.
    /// </summary>
    public abstract class TelerikInputBase<TValue> : ComponentBase
    {
        [CascadingParameter] private EditContext EditContext { get; set; }

        [Parameter] public TValue Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
        [Parameter] public EventCallback<object> OnChange { get; set; }
        [Parameter] public bool Enabled { get; set; } = true;
        [Parameter] public string Id { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string Width { get; set; }

        protected async Task SetValueAsync(TValue value)
        {
            Value = value;
            await ValueChanged.InvokeAsync(value);
            if (EditContext != null && ValueExpression != null)
            {
                EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
            }
            await OnChange.InvokeAsync(value);
        }

        protected string WidthStyle => string.IsNullOrEmpty(Width) ? null : "width:" + Width;
    }
}
