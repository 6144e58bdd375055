/*
 * Report field definitions: SelectField holds a key, a title, SQL text and a Selected flag, and
 * WhereField adds an object Value.
 */
namespace TeamWork.Core.Report
{
    public class SelectField
    {
        public SelectField()
        {
            Selected = false;
        }

        /// <summary>
        /// Sets only the key and SQL; Selected keeps its default of false, just as with the
        /// parameterless constructor.
        /// </summary>
        public SelectField(string key, string sql)
        {
            Key = key;
            Sql = sql;
        }

        public string Key { get; set; }

        public string Title { get; set; }

        public bool Selected { get; set; }

        public string Sql { get; set; }
    }

    public class WhereField : SelectField
    {
        public object Value { get; set; }
    }
}
