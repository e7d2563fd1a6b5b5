using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Business
{
	/// <summary>
	/// A collection of components. It loads by example: the columns set on its own data store become the where clause,
	/// and each row gives one element component of its <see cref="ChildMoniker"/>.
	/// </summary>
	[Serializable()]
	public abstract class ComponentCollection : Component, IComponentCollection, IPager, System.ComponentModel.IListSource
	{
		[NonSerialized()]
		private List<IComponent> m_items = new List<IComponent>();

		protected ComponentCollection()
		{
			AutoPage = true;
		}

		protected ComponentCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			AutoPage = true;
		}

		/// <summary>The moniker of the element components.</summary>
		protected abstract string ChildMoniker { get; }

		/// <summary>The most rows a load brings; 0 for all.</summary>
		public int MaxRecords { get; set; }

		public bool AutoPage { get; set; }

		protected override bool CanAutoLoad(string column)
		{
			return false;
		}

		public override Result LoadByKey()
		{
			return Load();
		}

		/// <summary>Loads the elements whose columns hold the values set on this collection; NoDataFound when none.</summary>
		public override Result Load()
		{
			DBOperativeCollection where = new DBOperativeCollection();
			SchemaTable schema = Schema;
			foreach (SchemaColumn column in schema.Columns)
			{
				if (UnderlyingDataStore.HasColumn(column.Name) && !UnderlyingDataStore.IsNull(column.Name))
				{
					where.Add(new IDOperativeByCommonID(schema.ProductFamily, schema.CommonID + "." + column.CommonID,
						ComparisonOperator.EQ, UnderlyingDataStore.GetValue(column.Name)));
				}
			}
			return Load(where);
		}

		/// <summary>Loads the elements that the where clause selects; NoDataFound when none.</summary>
		public override Result Load(DBOperativeCollection where)
		{
			DataTable table;
			Result result = Select(where, MaxRecords, out table);
			if (result.IsSuccess)
			{
				Fill(table);
				if (table.Rows.Count == 0)
				{
					result = Result.NoDataFound;
				}
			}
			return result;
		}

		/// <summary>Replaces the elements with one element component a row.</summary>
		internal void Fill(DataTable table)
		{
			m_items.Clear();
			foreach (DataRow row in table.Rows)
			{
				Component item = (Component)ServerApplication.NewComponent(ChildMoniker, this, UserInfo);
				item.SwitchProvider(GetProvider());
				item.Fill(row);
				m_items.Add(item);
			}
			IsLoaded = true;
		}

		public object this[int index]
		{
			get { return m_items[index]; }
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return m_items; }
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)m_items).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		public bool ContainsListCollection
		{
			get { return false; }
		}

		public IList GetList()
		{
			return m_items;
		}
	}

	/// <summary>A collection of link components.</summary>
	[Serializable()]
	public abstract class LinkComponentCollection : ComponentCollection
	{
		protected LinkComponentCollection()
		{
		}

		protected LinkComponentCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
