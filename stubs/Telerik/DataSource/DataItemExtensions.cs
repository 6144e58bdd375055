// Stands in for Telerik UI for Blazor: reads the field a component names (TextField, ValueField, Field) from a data item.
namespace Telerik.DataSource.Extensions
{
    public static class DataItemExtensions
    {
        /// <summary>
        /// The named public property of the item; with no field name, the item itself.
        /// </summary>
        public static object GetFieldValue(this object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field))
            {
                return item;
            }
            return item.GetType().GetProperty(field)?.GetValue(item);
        }
    }
}
