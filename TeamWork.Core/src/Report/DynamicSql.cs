/*
 * Pairs SQL statement text with named parameter values. Parameters starts as an empty dictionary,
 * so callers can add to it right away.
 */
namespace TeamWork.Core.Report
{
    using System.Collections.Generic;

    public class DynamicSql
    {
        public DynamicSql()
        {
            Parameters = new Dictionary<string, object>();
        }

        public string Statement { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}
