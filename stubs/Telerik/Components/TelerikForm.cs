// Stands in for Telerik UI for Blazor: TelerikForm, an EditForm over Model laid out in Columns.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// On submit the model is validated by the validator in FormValidation, then OnValidSubmit or
    /// OnInvalidSubmit is called. Every field change inside the form raises OnUpdate.
    /// </summary>
    public class TelerikForm : ComponentBase, IDisposable
    {
        private EditContext editContext;

        [Parameter] public object Model { get; set; }
        [Parameter] public EventCallback<EditContext> OnValidSubmit { get; set; }
        [Parameter] public EventCallback<EditContext> OnInvalidSubmit { get; set; }
        [Parameter] public EventCallback<FormUpdateEventArgs> OnUpdate { get; set; }
        [Parameter] public RenderFragment FormValidation { get; set; }
        [Parameter] public RenderFragment FormItems { get; set; }
        [Parameter] public RenderFragment FormButtons { get; set; }
        [Parameter] public int Columns { get; set; }
        [Parameter] public string ColumnSpacing { get; set; }
        [Parameter] public string Class { get; set; }

        protected override void OnParametersSet()
        {
            if (editContext?.Model != Model)
            {
                Dispose();
                editContext = new EditContext(Model);
                editContext.OnFieldChanged += FieldChanged;
            }
        }

        private void FieldChanged(object sender, FieldChangedEventArgs e)
        {
            OnUpdate.InvokeAsync(new FormUpdateEventArgs { Model = Model, FieldName = e.FieldIdentifier.FieldName });
        }

        public void Dispose()
        {
            if (editContext != null)
            {
                editContext.OnFieldChanged -= FieldChanged;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddComponentParameter(1, "EditContext", editContext);
            builder.AddComponentParameter(2, "OnValidSubmit", OnValidSubmit);
            builder.AddComponentParameter(3, "OnInvalidSubmit", OnInvalidSubmit);
            builder.AddComponentParameter(4, "class", "k-form " + Class);
            builder.AddComponentParameter(5, "novalidate", true);
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment<EditContext>)(context => content =>
            {
                content.AddContent(7, FormValidation);
                content.OpenElement(8, "div");
                content.AddAttribute(9, "class", "k-form-layout");
                content.AddAttribute(10, "style", $"display:grid;grid-template-columns:repeat({Math.Max(Columns, 1)},minmax(0,1fr));column-gap:{(ColumnSpacing ?? "0").TrimEnd(';')}");
                // When FormItems is null, nothing is drawn in the layout. Telerik's form instead
                // builds an editor for each public property of the model when no items are given.
                content.AddContent(11, FormItems);
                content.CloseElement();
                content.OpenElement(12, "div");
                content.AddAttribute(13, "class", "k-form-buttons mt-2");
                // When FormButtons is null, no button is drawn. Telerik's form shows a default
                // submit button in that case.
                content.AddContent(14, FormButtons);
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
