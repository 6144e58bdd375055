/*
 * Describes custom tables as plain data. CustomTableDef lists Table entries, and each Table names
 * two Key definitions (EventKey and ExternalKey) and a list of Column entries with display, type,
 * ordering and editing settings.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class CustomTableDef
	{	
		public List<Table> Tables { get; set; }
	}

    public class Table
	{
		public string Name { get; set; }
		public Key EventKey { get; set; }
		public Key ExternalKey { get; set; }
		public List<Column> Columns { get; set; }
    }

	public class Key
	{
        public string Name { get; set; }
        public string Type { get; set; }
        public int Order { get; set; }
    }

	public class Column
	{
		public string Name { get; set; }
		public string JsonName { get; set; }
		public string Display { get; set; }
		public bool Visible { get; set; }
		public string DataType { get; set; }
		public int Order { get; set; }
		public bool ReadOnly { get; set; }
		/// <summary>
		/// The bool flags here (Visible, ReadOnly, PrimaryKey, Required) are not nullable, so each
		/// is false unless set.
		/// </summary>
		public bool PrimaryKey { get; set; }

		public string Suggestions { get; set; }
		public bool Required { get; set; }

    }
}
