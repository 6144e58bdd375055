/*
 * Describes a SQL join by its key and SQL text, with an IncludeIf value and an OnWhere list of
 * where clauses.
 */
namespace TeamWork.Core.Report
{
    using System.Collections.Generic;

    public class JoinClause
    {
        public string Key { get; set; }

        public string Sql { get; set; }

        public string IncludeIf { get; set; }

        public List<WhereClause> OnWhere { get; set; }
    }
}
