using System;
using System.Collections.Generic;
using System.Reflection;

namespace Welririx.Core.Data
{
	/// <summary>
	/// The schema tables of every component, found by their public static GetSchemaTable(out SchemaTable),
	/// by product family and common id, by product family and table name, and by moniker.
	/// </summary>
	public static class SchemaRegistry
	{
		private static readonly object _sync = new object();
		private static Dictionary<string, SchemaTable> _byCommonId;
		private static Dictionary<string, SchemaTable> _byName;
		private static Dictionary<string, SchemaTable> _byMoniker;

		public static SchemaTable GetByCommonID(string family, string commonId)
		{
			return Find(Tables(ref _byCommonId), family + "." + commonId);
		}

		public static SchemaTable GetByTableName(string family, string name)
		{
			return Find(Tables(ref _byName), family + "." + name);
		}

		public static SchemaTable GetByMoniker(string moniker)
		{
			return Find(Tables(ref _byMoniker), moniker);
		}

		/// <summary>The table named by "Family.CommonID" (a column's FKeyAsCommonID).</summary>
		public static SchemaTable GetByQualifiedCommonID(string familyAndCommonId)
		{
			int dot = familyAndCommonId.LastIndexOf('.');
			return dot < 0 ? null : GetByCommonID(familyAndCommonId.Substring(0, dot), familyAndCommonId.Substring(dot + 1));
		}

		private static SchemaTable Find(Dictionary<string, SchemaTable> tables, string key)
		{
			SchemaTable table;
			return tables.TryGetValue(key, out table) ? table : null;
		}

		private static Dictionary<string, SchemaTable> Tables(ref Dictionary<string, SchemaTable> index)
		{
			lock (_sync)
			{
				if (_byCommonId == null)
				{
					Load();
				}
			}
			return index;
		}

		/// <summary>The table the type's own public static GetSchemaTable(out SchemaTable) gives; null when it declares none.</summary>
		internal static SchemaTable DeclaredSchemaTable(Type type)
		{
			MethodInfo method = type.GetMethod("GetSchemaTable", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly,
				null, new Type[] { typeof(SchemaTable).MakeByRefType() }, null);
			if (method == null || type.IsGenericTypeDefinition)
			{
				return null;
			}
			object[] args = new object[1];
			method.Invoke(null, args);
			return (SchemaTable)args[0];
		}

		private static void Load()
		{
			Dictionary<string, SchemaTable> byCommonId = new Dictionary<string, SchemaTable>(StringComparer.OrdinalIgnoreCase);
			_byName = new Dictionary<string, SchemaTable>(StringComparer.OrdinalIgnoreCase);
			_byMoniker = new Dictionary<string, SchemaTable>(StringComparer.OrdinalIgnoreCase);
			foreach (Type type in typeof(SchemaRegistry).Assembly.GetTypes())
			{
				SchemaTable table = DeclaredSchemaTable(type);
				if (table == null)
				{
					continue;
				}
				byCommonId[table.ProductFamily + "." + table.CommonID] = table;
				_byName[table.ProductFamily + "." + table.Name] = table;
				if (table.Moniker != null)
				{
					_byMoniker[table.Moniker] = table;
				}
			}
			_byCommonId = byCommonId;
		}
	}

	/// <summary>
	/// The tables of one query: a root table and the tables joined to it along common-id paths.
	/// </summary>
	[Serializable()]
	public class CDBSchema
	{
		internal class Node
		{
			public SchemaTable Table;
			public string Alias;
			public Node Parent;
			public SchemaColumn Via;
		}

		internal readonly List<Node> Nodes = new List<Node>();

		internal Node Root
		{
			get { return Nodes[0]; }
		}

		/// <summary>A schema of one table.</summary>
		public static CDBSchema ForTable(SchemaTable table)
		{
			CDBSchema schema = new CDBSchema();
			schema.AddNode(table, null, null);
			return schema;
		}

		private Node AddNode(SchemaTable table, Node parent, SchemaColumn via)
		{
			Node node = new Node();
			node.Table = table;
			node.Alias = "t" + Nodes.Count;
			node.Parent = parent;
			node.Via = via;
			Nodes.Add(node);
			return node;
		}

		private Node Join(Node parent, SchemaColumn via)
		{
			foreach (Node node in Nodes)
			{
				if (node.Parent == parent && node.Via == via)
				{
					return node;
				}
			}
			return AddNode(SchemaRegistry.GetByQualifiedCommonID(via.FKeyAsCommonID), parent, via);
		}

		private static Result Unknown(string family, string path)
		{
			return new Result(2940, ResultSeverity.Error, "The common id path " + family + ":" + path + " cannot be resolved.");
		}

		/// <summary>
		/// The node a path starts at: the root when there is none yet, else a table of the schema with that
		/// common id, else the table that a column of that common id in the schema leads to.
		/// </summary>
		private Node Start(string family, string commonId)
		{
			if (Nodes.Count == 0)
			{
				SchemaTable table = SchemaRegistry.GetByCommonID(family, commonId);
				return table == null ? null : AddNode(table, null, null);
			}
			foreach (Node node in Nodes)
			{
				if (String.Equals(node.Table.CommonID, commonId, StringComparison.OrdinalIgnoreCase)
					&& String.Equals(node.Table.ProductFamily, family, StringComparison.OrdinalIgnoreCase))
				{
					return node;
				}
			}
			foreach (Node node in Nodes.ToArray())
			{
				SchemaColumn column = node.Table.GetColumnByCommonID(commonId);
				if (column != null && String.Equals(column.FKeyAsCommonID, family + "." + commonId, StringComparison.OrdinalIgnoreCase))
				{
					return Join(node, column);
				}
			}
			return null;
		}

		/// <summary>Adds the tables that a path of table-leading columns ("RoleRight.AccessId.AccessGroup") joins.</summary>
		internal Result AddPath(string family, string path)
		{
			string[] parts = path.Split('.');
			Node node = Start(family, parts[0]);
			for (int i = 1; node != null && i < parts.Length; i++)
			{
				SchemaColumn column = node.Table.GetColumnByCommonID(parts[i]);
				if (column == null || SchemaRegistry.GetByQualifiedCommonID(column.FKeyAsCommonID ?? "") == null)
				{
					node = null;
				}
				else
				{
					node = Join(node, column);
				}
			}
			return node == null ? Unknown(family, path) : Result.Success;
		}

		/// <summary>
		/// The node and column a path names; the column is null when the path names a whole table. A path that ends on
		/// the key a foreign key points to ("AccessItem.AccessGroup.AccessGroupKey") gives the foreign key column itself.
		/// </summary>
		internal Result Resolve(string family, string path, out Node node, out SchemaColumn column)
		{
			string[] parts = path.Split('.');
			node = Start(family, parts[0]);
			column = null;
			if (node == null)
			{
				return Unknown(family, path);
			}
			SchemaTable table = node.Table;
			List<SchemaColumn> hops = new List<SchemaColumn>();
			for (int i = 1; i < parts.Length; i++)
			{
				column = table.GetColumnByCommonID(parts[i]);
				if (column == null)
				{
					return Unknown(family, path);
				}
				if (i < parts.Length - 1)
				{
					table = SchemaRegistry.GetByQualifiedCommonID(column.FKeyAsCommonID ?? "");
					if (table == null)
					{
						return Unknown(family, path);
					}
					hops.Add(column);
				}
			}
			if (hops.Count > 0 && String.Equals(hops[hops.Count - 1].FKeyColName, column.Name, StringComparison.OrdinalIgnoreCase))
			{
				column = hops[hops.Count - 1];
				hops.RemoveAt(hops.Count - 1);
			}
			foreach (SchemaColumn hop in hops)
			{
				node = Join(node, hop);
			}
			return Result.Success;
		}
	}

	/// <summary>Builds query schemas from common-id paths.</summary>
	public class SchemaLoader
	{
		public SchemaLoader(CDBProvider provider)
		{
			Provider = provider;
		}

		public CDBProvider Provider { get; private set; }

		public Result GenerateSchemaByCommonID(string productFamily, string commonIdPath, ref CDBSchema schema)
		{
			schema = new CDBSchema();
			return schema.AddPath(productFamily, commonIdPath);
		}

		public Result AddToSchemaByCommonID(string productFamily, string commonIdPath, ref CDBSchema schema)
		{
			if (schema == null)
			{
				schema = new CDBSchema();
			}
			return schema.AddPath(productFamily, commonIdPath);
		}
	}
}
