/*
 * Runs SQL text or stored procedures and returns a row count, a scalar, a DataTable or a DataView.
 */
using System.Collections.Generic;
using System.Data;

namespace TeamWork.Core
{
    public interface ISqlDirect
    {
        int Execute(string sqlStatement);
        /// <summary>
        /// isSql chooses whether sprocOrSql is treated as SQL text or as a procedure name. Here it
        /// has no default.
        /// </summary>
        int Execute(string sprocOrSql, Dictionary<string, object> parameters, bool isSql);
        T ExecuteScalar<T>(string sql);
        T ExecuteScalar<T>(string sprocOrSql, Dictionary<string, object> parameters, bool isSql);
        DataTable GetTable(string sql);
        /// <summary>
        /// isSql defaults to false, so a bare name is run as a procedure.
        /// </summary>
        DataTable GetTable(string sprocOrSql, Dictionary<string, object> parameters, bool isSql = false);
        /// <summary>
        /// sqlSortString defaults to empty, and the result is a view over the returned rows.
        /// </summary>
        DataView GetView(string sprocOrSql, Dictionary<string, object> parameters, bool isSql = false, string sqlSortString = "");
    }
}
