using System;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	/// <summary>The kind of a table (T = user defined / S = system / V = view, and the generators' own kinds).</summary>
	public enum TableType
	{
		UserDefined,
		System,
		View,
		User,
		Data,
		Master,
		MainTxn,
		Bridge,
		AccessGroup,
		Zep
	}

	/// <summary>Where a component stands in its life.</summary>
	public enum ComponentProcessStatus
	{
		New,
		Loaded,
		Adding,
		Add = Adding,
		Updating,
		Deleting,
		Deleted
	}

	/// <summary>The description of one table: its columns and keys.</summary>
	[Serializable()]
	public class SchemaTable
	{
		public SchemaTable()
		{
			Columns = new SchemaColumnCollection();
			PrimaryKeyColl = new List<string>();
			UniqueConstraintColl = new List<string>();
		}

		public string Name { get; set; }
		public string Owner { get; set; }
		public string CommonID { get; set; }
		public string ProductFamily { get; set; }
		public string Moniker { get; set; }
		public bool HasNullRec { get; set; }
		public TableType TableType { get; set; }
		public SchemaColumnCollection Columns { get; private set; }
		public List<string> PrimaryKeyColl { get; private set; }
		public List<string> UniqueConstraintColl { get; private set; }

		/// <summary>The table as SQL names it: Owner.Name.</summary>
		public string QualifiedName
		{
			get { return Owner + "." + Name; }
		}

		/// <summary>The column whose common id is the one given, or null.</summary>
		public SchemaColumn GetColumnByCommonID(string commonId)
		{
			foreach (SchemaColumn column in Columns)
			{
				if (String.Equals(column.CommonID, commonId, StringComparison.OrdinalIgnoreCase))
				{
					return column;
				}
			}
			return null;
		}
	}

	/// <summary>The columns of a table, kept in the order they were added.</summary>
	[Serializable()]
	public class SchemaColumnCollection : IEnumerable<SchemaColumn>
	{
		private readonly List<SchemaColumn> _columns = new List<SchemaColumn>();
		private readonly Dictionary<string, SchemaColumn> _byName = new Dictionary<string, SchemaColumn>(StringComparer.OrdinalIgnoreCase);

		public void Add(string name, SchemaColumn column)
		{
			if (_byName.ContainsKey(name))
			{
				return;
			}
			_byName.Add(name, column);
			_columns.Add(column);
		}

		public SchemaColumn GetByName(string name)
		{
			SchemaColumn column;
			return _byName.TryGetValue(name, out column) ? column : null;
		}

		public int Count
		{
			get { return _columns.Count; }
		}

		public IEnumerator<SchemaColumn> GetEnumerator()
		{
			return _columns.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>The description of one column.</summary>
	[Serializable()]
	public class SchemaColumn
	{
		public string Name { get; set; }
		public string CommonID { get; set; }
		/// <summary>"V" varchar, "I" integer, "T" date and time.</summary>
		public string DataType { get; set; }
		public SchemaTable ParentObject { get; set; }
		public int Length { get; set; }
		public int UseSearchOrder { get; set; }
		public int ShowSearchOrder { get; set; }
		public string DefaultValue { get; set; }
		public bool HasCheckConstraint { get; set; }
		/// <summary>"PRIMARY" or "UNIQUE".</summary>
		public string Key { get; set; }
		/// <summary>The sequence that gives the key's values.</summary>
		public string RefTable { get; set; }
		/// <summary>The referenced table as Family.TABLE.</summary>
		public string FKey { get; set; }
		/// <summary>The referenced table as Family.CommonID.</summary>
		public string FKeyAsCommonID { get; set; }
		public string FKeyColName { get; set; }
	}

	/// <summary>A column of a table.</summary>
	[Serializable()]
	public class DBRef
	{
		public DBRef(string table, string column)
		{
			Table = table;
			Column = column;
		}

		public string Table { get; private set; }
		public string Column { get; private set; }
	}

	/// <summary>A list of columns.</summary>
	[Serializable()]
	public class DBRefCollection : List<DBRef>
	{
	}

	/// <summary>The link from a table's column to the key of its parent table.</summary>
	[Serializable()]
	public class DBParentLinkage
	{
		public DBParentLinkage(string column, string parentColumn, string parentTable)
		{
			Column = column;
			ParentColumn = parentColumn;
			ParentTable = parentTable;
		}

		public string Column { get; private set; }
		public string ParentColumn { get; private set; }
		public string ParentTable { get; private set; }
	}

	/// <summary>A list of parent links.</summary>
	[Serializable()]
	public class DBParentLinkageCollection : List<DBParentLinkage>
	{
	}

	/// <summary>A foreign key between two tables.</summary>
	[Serializable()]
	public class CRelation
	{
		public string Name { get; set; }
		public string FromProdFamAndTable { get; set; }
		public string FromKey { get; set; }
		public string ToProdFamAndTable { get; set; }
		public string ToKey { get; set; }
		public string CommonID { get; set; }
	}

	/// <summary>Foreign keys by name.</summary>
	[Serializable()]
	public class RelationPool : System.Collections.Hashtable
	{
	}
}
