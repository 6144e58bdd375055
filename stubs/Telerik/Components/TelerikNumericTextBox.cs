// Stands in for Telerik UI for Blazor: TelerikNumericTextBox, a number input that keeps its value within Min and Max.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Services;

namespace Telerik.Blazor.Components
{
    public class TelerikNumericTextBox<T> : TelerikInputBase<T>
    {
        private bool hasMin, hasMax;

        [Parameter] public T Min { get; set; }
        [Parameter] public T Max { get; set; }
        [Parameter] public T Step { get; set; }
        /// <summary>
        /// Decimals and Arrows are not read in this stub; Telerik limits typed decimals to Decimals
        /// and shows spin arrows when Arrows is true.
        /// </summary>
        [Parameter] public int Decimals { get; set; }
        [Parameter] public bool Arrows { get; set; } = true;
        [Parameter] public string Placeholder { get; set; }

        public override Task SetParametersAsync(ParameterView parameters)
        {
            hasMin |= parameters.TryGetValue<T>(nameof(Min), out _);
            hasMax |= parameters.TryGetValue<T>(nameof(Max), out _);
            return base.SetParametersAsync(parameters);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "number");
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", "k-numerictextbox form-control " + Class);
            builder.AddAttribute(4, "placeholder", Placeholder);
            builder.AddAttribute(5, "disabled", !Enabled);
            builder.AddAttribute(6, "min", hasMin ? ValueConverter.ToInput(Min) : null);
            builder.AddAttribute(7, "max", hasMax ? ValueConverter.ToInput(Max) : null);
            builder.AddAttribute(8, "step", Step == null || Step.Equals(default(T)) ? "any" : ValueConverter.ToInput(Step));
            builder.AddAttribute(9, "value", ValueConverter.ToInput(Value));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputChange));
            builder.CloseElement();
        }

        private Task OnInputChange(ChangeEventArgs e)
        {
            T value;
            try
            {
                value = ValueConverter.To<T>(e.Value);
            }
            catch (FormatException)
            {
                value = Value;
            }
            var comparer = Comparer<T>.Default;
            if (value != null && hasMin && Min != null && comparer.Compare(value, Min) < 0)
            {
                value = Min;
            }
            if (value != null && hasMax && Max != null && comparer.Compare(value, Max) > 0)
            {
                value = Max;
            }
            return SetValueAsync(value);
        }
    }
}
