// Stands in for Telerik UI for Blazor: TelerikDatePicker, a native date input.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class TelerikDatePicker<TValue> : TelerikDateInputBase<TValue>
    {
        protected override string InputType => "date";
        protected override string InputFormat => "yyyy-MM-dd";

        // A date keeps the time of day the value had.
        protected override DateTime Picked(DateTime parsed) => parsed.Date + (((object)Value as DateTime?)?.TimeOfDay ?? TimeSpan.Zero);
    }
}
