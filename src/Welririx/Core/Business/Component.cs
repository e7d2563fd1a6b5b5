using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.License;

namespace Welririx.Core.Business
{
	/// <summary>
	/// The base of every component: one row of the table its schema describes, kept in its
	/// <see cref="UnderlyingDataStore"/>. It loads the row by its key or id columns, and inserts, updates and deletes it
	/// with SQL made from the schema, after the checks the generated classes give.
	/// </summary>
	[Serializable()]
	public abstract class Component : IComponent, IStateManager
	{
		/// <summary>The licence of the base product, which every installation holds.</summary>
		public const string DEF_BASE_PRODUCT = "Welririx";

		protected string m_sTableName;
		/// <summary>
		/// The provider, user, parent and children are not serialized. After deserialization they
		/// are empty until the component is attached again.
		/// </summary>
		[NonSerialized()]
		private CDBProvider m_provider;
		[NonSerialized()]
		private IAccessUser m_userInfo;
		[NonSerialized()]
		private IComponent m_parent;
		[NonSerialized()]
		private Dictionary<string, IComponent> m_children = new Dictionary<string, IComponent>();
		private bool m_isLoaded;
		private bool m_loadTried;
		private bool m_isValid;
		private ComponentProcessStatus m_status = ComponentProcessStatus.New;
		private ComponentBatchFlags m_batchFlags;

		private static readonly Dictionary<string, string> s_localStrings = new Dictionary<string, string>
		{
			{ "Component_ErrorRequired", "{0} is required for {1}." },
			{ "Component_ErrorInvalidRecord", "{0} is not a valid record." },
			{ "Component_ErrorNotEffective", "{0} is not effective." },
			{ "Component_ErrorInvalidValue", "{0} takes a {1}, not the value '{2}'." }
		};

		protected Component()
		{
			KeyColumns = new DBRefCollection();
			IDColumns = new DBRefCollection();
			ParentLinkages = new DBParentLinkageCollection();
		}

		/// <summary>
		/// Chaining to the default constructor creates the column collections after
		/// deserialization.
		/// </summary>
		protected Component(SerializationInfo info, StreamingContext context)
			: this()
		{
		}

		#region Description

		/// <summary>The columns of the table's key.</summary>
		protected DBRefCollection KeyColumns { get; private set; }

		/// <summary>The columns that name a row for people (a user's name).</summary>
		protected DBRefCollection IDColumns { get; private set; }

		protected DBParentLinkageCollection ParentLinkages { get; private set; }

		public abstract string SystemLicense { get; }

		public abstract IComponentData UnderlyingDataStore { get; }

		protected abstract Result GetTheSchemaTable(out SchemaTable oTable);

		public string MonikerName
		{
			get { return GetType().FullName; }
		}

		internal SchemaTable Schema
		{
			get
			{
				SchemaTable table;
				GetTheSchemaTable(out table).Assert();
				return table;
			}
		}

		/// <summary>
		/// Appends to a table the columns of the table of the class this one derives from (other than that table's key
		/// and foreign key columns); a column the table has already stays as it is.
		/// </summary>
		protected Result AppendParentClassColumnsToSchema(ref SchemaTable oTable)
		{
			// Walks from the runtime type up to Component, so columns of every ancestor's table
			// are gathered. The table itself is skipped when it is also declared by one of these
			// types.
			for (Type type = GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				SchemaTable parent = SchemaRegistry.DeclaredSchemaTable(type);
				if (parent == null || parent == oTable)
				{
					continue;
				}
				foreach (SchemaColumn column in parent.Columns)
				{
					// Key and foreign key columns stay with the ancestor's table.
					if (column.Key != "PRIMARY" && String.IsNullOrEmpty(column.FKey))
					{
						oTable.Columns.Add(column.Name, column);
					}
				}
			}
			return Result.Success;
		}

		#endregion

		#region State

		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set
			{
				m_isLoaded = value;
				if (!value)
				{
					// Clearing the loaded flag also clears the tried flag, so the next read of a
					// non-key column may auto-load again.
					m_loadTried = false;
				}
			}
		}

		public bool IsValid
		{
			get { return m_isValid; }
			set { m_isValid = value; }
		}

		public ComponentProcessStatus ComponentStatus
		{
			get { return m_status; }
		}

		public ComponentBatchFlags BatchFlags
		{
			get { return m_batchFlags; }
			set { m_batchFlags = value; }
		}

		/// <summary>Whether the row is in force; a component without dates always is.</summary>
		public virtual bool IsEffective
		{
			get { return true; }
		}

		/// <summary>Whether this is the table's null record, key 1.</summary>
		public bool IsNullRec
		{
			get
			{
				// Comparing as a string lets the test work for both numeric and text keys.
				return KeyColumns.Count == 1 && Schema.HasNullRec
					&& Convert.ToString(UnderlyingDataStore.GetValue(KeyColumns[0].Column)) == "1";
			}
		}

		/// <summary>The key: its value for a one-column key, else the values in key order.</summary>
		public object PrimaryKey
		{
			get
			{
				if (KeyColumns.Count == 1)
				{
					return UnderlyingDataStore.GetValue(KeyColumns[0].Column);
				}
				object[] values = new object[KeyColumns.Count];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = UnderlyingDataStore.GetValue(KeyColumns[i].Column);
				}
				return values;
			}
			set
			{
				// A key of several columns must be given as an object[] in key order. Any other
				// value fails the cast.
				object[] values = KeyColumns.Count == 1 ? new object[] { value } : (object[])value;
				for (int i = 0; i < values.Length; i++)
				{
					SetStoreValue(KeyColumns[i].Column, values[i]);
				}
				// A new key means the stored values and the held children belong to another row,
				// so both are dropped and the next read reloads.
				IsLoaded = false;
				m_children.Clear();
			}
		}

		protected bool IsNull(string column)
		{
			return UnderlyingDataStore.IsNull(column);
		}

		protected bool IsDirty(string column)
		{
			return UnderlyingDataStore.IsDirty(column);
		}

		public static bool IsEmptyValue(object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return true;
			}
			if (value is string)
			{
				return (string)value == NullDefault.StringDefault;
			}
			if (value is int)
			{
				return (int)value == NullDefault.IntDefault;
			}
			if (value is DateTime)
			{
				return (DateTime)value == NullDefault.DateTimeDefault;
			}
			return false;
		}

		private bool KeysSet
		{
			get
			{
				foreach (DBRef key in KeyColumns)
				{
					if (!HasValue(key.Column))
					{
						return false;
					}
				}
				// A table without key columns never counts as having its keys set, so it never
				// auto-loads.
				return KeyColumns.Count > 0;
			}
		}

		/// <summary>Whether the column holds a value: it is not null and not a "no value" default.</summary>
		private bool HasValue(string column)
		{
			return !IsNull(column) && !IsEmptyValue(UnderlyingDataStore.GetValue(column));
		}

		/// <summary>Whether reading a column should first load the row: its key is set and it has not been loaded yet.</summary>
		protected virtual bool CanAutoLoad(string column)
		{
			// Auto-loading is tried only once per loaded state. It happens only while the
			// component is New or Loaded, never during an add, update or delete, and only when
			// every key column holds a value. Reading a key column never triggers a load, so
			// setting a key and reading it back does no query.
			if (m_isLoaded || m_loadTried || m_status != ComponentProcessStatus.New && m_status != ComponentProcessStatus.Loaded || !KeysSet)
			{
				return false;
			}
			return !IsKey(column);
		}

		public virtual void SetDefaultValues()
		{
		}

		/// <summary>A column's value by name, for the columns the generated class does not name.</summary>
		public virtual object GetDataValue(string name)
		{
			// An unknown column reads as null rather than failing.
			return UnderlyingDataStore.HasColumn(name) ? UnderlyingDataStore.GetValue(name) : null;
		}

		/// <summary>Sets a column's value by name, for the columns the generated class does not name.</summary>
		public virtual Result SetDataValue(string name, object value)
		{
			// An unknown column is rejected with error 28011 and leaves the store untouched.
			if (!UnderlyingDataStore.HasColumn(name))
			{
				return new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "column", Convert.ToString(value)));
			}
			SetStoreValue(name, value);
			// The value is marked dirty so that Update writes it.
			UnderlyingDataStore.SetDirty(name);
			return Result.Success;
		}

		private void SetStoreValue(string column, object value)
		{
			IComponentData store = UnderlyingDataStore;
			Type type = store.GetColumnType(column);
			if (value == null || value == DBNull.Value)
			{
				// A null is stored as the column type's "no value" default and then flagged null.
				// GetValue therefore does not hand back null for int or DateTime columns, and
				// IsEmptyValue treats the default as empty.
				store.SetValue(column, type == typeof(int) ? (object)NullDefault.IntDefault
					: type == typeof(DateTime) ? (object)NullDefault.DateTimeDefault : NullDefault.StringDefault);
				store.SetNull(column);
				return;
			}
			// Strings go through Convert.ToString. Other types go through Convert.ChangeType,
			// which throws when the value cannot be converted to the column's type.
			object typed = type == typeof(string) ? Convert.ToString(value) : Convert.ChangeType(value, type);
			store.SetValue(column, typed);
			// A value equal to its type's default counts as null, so storing it is the same as
			// storing null.
			if (IsEmptyValue(typed))
			{
				store.SetNull(column);
			}
			else
			{
				store.SetNotNull(column);
			}
		}

		protected void InternalOnPropertyChanged(string column, object value)
		{
			// Any property change means the checks must run again before the component counts as
			// valid.
			m_isValid = false;
		}

		/// <summary>Tells the component or collection that holds this one that its key changed.</summary>
		protected void NotifyParent()
		{
			Component parent = m_parent as Component;
			if (parent != null)
			{
				// Only a parent that is a Component is told. Its IsValid is cleared so it
				// validates again.
				parent.IsValid = false;
			}
		}

		protected string LoadLocalString(string key, params string[] args)
		{
			string format;
			if (!s_localStrings.TryGetValue(key, out format))
			{
				// An unknown string key is returned as it is.
				return key;
			}
			return String.Format(format, args);
		}

		#endregion

		#region User and provider

		/// <summary>The user this component works for; a user component that was given none works for itself.</summary>
		public IAccessUser UserInfo
		{
			get { return m_userInfo ?? this as IAccessUser; }
		}

		public CDBProvider GetProvider()
		{
			if (m_provider == null)
			{
				// The provider is chosen once: the user's default when there is a user, otherwise
				// the server's. Attach and SwitchProvider replace it.
				m_provider = m_userInfo != null ? m_userInfo.UsersDefaultProvider : ServerApplication.DefaultProvider;
			}
			return m_provider;
		}

		public string ProviderName
		{
			get { return GetProvider().Name; }
		}

		/// <summary>Joins a new component to its parent, its user and their provider.</summary>
		internal void Attach(IComponent parent, IAccessUser user, CDBProvider provider)
		{
			m_parent = parent;
			m_userInfo = user;
			m_provider = provider;
		}

		internal void SwitchProvider(CDBProvider provider)
		{
			m_provider = provider;
		}

		#endregion

		#region Children

		private IComponent NewChild(string moniker)
		{
			return ServerApplication.NewComponent(moniker, this, m_userInfo) as IComponent;
		}

		/// <summary>
		/// The child collection held under <paramref name="name"/>; one made now is answered with code 30, and the caller
		/// then sets its filter.
		/// </summary>
		protected Result GetChild(string moniker, string name, out IComponent child)
		{
			if (m_children.TryGetValue(name, out child))
			{
				return Result.Success;
			}
			return MakeChild(moniker, name, out child);
		}

		/// <summary>
		/// The component a foreign key points to, held under <paramref name="name"/>; one made now is answered with code 30,
		/// and the caller then sets its key.
		/// </summary>
		protected Result GetChild(string moniker, string name, ref IComponent child, bool create)
		{
			if (m_children.TryGetValue(name, out child))
			{
				return Result.Success;
			}
			if (!create)
			{
				return Result.NoDataFound;
			}
			return MakeChild(moniker, name, out child);
		}

		private Result MakeChild(string moniker, string name, out IComponent child)
		{
			child = NewChild(moniker);
			// The factory returned nothing for this moniker, and nothing is held under the name.
			if (child == null)
			{
				return new Result(2005, ResultSeverity.Error, "No component is known as " + moniker + ".");
			}
			m_children[name] = child;
			return new Result(Result.DEF_SUCCESS, ResultSeverity.Information, "The child " + name + " was created.");
		}

		protected void SetChild(string moniker, string name, IComponent value)
		{
			m_children[name] = value;
		}

		protected void RemoveChild(string moniker, string name)
		{
			m_children.Remove(name);
		}

		#endregion

		#region Transactions

		public Result BeginTransaction(string name)
		{
			return GetProvider().BeginTransaction(name);
		}

		public Result CommitTransaction(string name)
		{
			return GetProvider().Commit(name);
		}

		public Result RollBackTransaction(string name)
		{
			return GetProvider().Rollback(name);
		}

		#endregion

		#region Loading

		/// <summary>Whether this installation may load the component: its system licence, when it names one, must be purchased.</summary>
		protected Result CheckSystemLicense()
		{
			string license = SystemLicense;
			// An empty licence or the base product needs no query.
			if (String.IsNullOrEmpty(license) || license == DEF_BASE_PRODUCT
				|| new LicenseCheck(GetProvider(), ServerApplication.AgencyID).GetPurchasedServerLicenses().Contains(license))
			{
				return Result.Success;
			}
			return new Result(2997003, ResultSeverity.Error, "The system licence " + license + " is not held.");
		}

		public virtual Result Load()
		{
			return LoadByKey();
		}

		/// <summary>Loads the row whose key columns hold this component's values; NoDataFound when there is none.</summary>
		public virtual Result LoadByKey()
		{
			return LoadBy(KeyColumns);
		}

		/// <summary>Loads the row whose id columns hold this component's values; NoDataFound when there is none.</summary>
		public Result LoadByID()
		{
			return LoadBy(IDColumns);
		}

		private Result LoadBy(DBRefCollection columns)
		{
			// This is set before the licence check, so a refused licence or a missing row also
			// stops later reads from querying again.
			m_loadTried = true;
			Result result = CheckSystemLicense();
			if (!result.IsSuccess)
			{
				return result;
			}
			DBParameterCollection parms;
			string where = KeyWhere(columns, out parms);
			DataSet ds = null;
			result = DataServices.ExecSQL(GetProvider(), "SELECT * FROM " + Schema.QualifiedName + " WHERE " + where, parms, ref ds);
			// NoDataFound counts as success here, so it is tested apart. When there is no row,
			// nothing is filled and the component stays unloaded.
			if (result.IsSuccess && !result.IsNoDataFound)
			{
				Fill(ds.Tables[0].Rows[0]);
			}
			return result;
		}

		/// <summary>Loads the first row of this component's table that the where clause selects; NoDataFound when there is none.</summary>
		public virtual Result Load(DBOperativeCollection where)
		{
			DataTable table;
			// Only the first matching row is fetched. An empty result becomes NoDataFound.
			Result result = Select(where, 1, out table);
			if (result.IsSuccess)
			{
				if (table.Rows.Count == 0)
				{
					return Result.NoDataFound;
				}
				Fill(table.Rows[0]);
			}
			return result;
		}

		/// <summary>Selects the rows of this component's table (of its elements', for a collection) that the where clause selects.</summary>
		internal Result Select(DBOperativeCollection where, int maxRecords, out DataTable table)
		{
			table = null;
			Result result = CheckSystemLicense();
			if (!result.IsSuccess)
			{
				return result;
			}
			DataSource source = new DataSource();
			result = source.Init(CDBSchema.ForTable(Schema), GetProvider());
			DataSet ds = null;
			if (result.IsSuccess)
			{
				result = source.Select_AsSingleTable(null, where, null, null, maxRecords, out ds);
			}
			if (result.IsSuccess)
			{
				table = ds.Tables[0];
			}
			return result;
		}

		/// <summary>Takes the values of a row into the columns of the same name; the component is then loaded.</summary>
		internal void Fill(DataRow row)
		{
			IComponentData store = UnderlyingDataStore;
			foreach (DataColumn column in row.Table.Columns)
			{
				if (store.HasColumn(column.ColumnName))
				{
					SetStoreValue(column.ColumnName, row[column]);
				}
			}
			// The loaded values must not count as changes, or the next Update would write them all
			// back. Children held for the previous row are dropped.
			store.ClearDirty();
			m_children.Clear();
			m_isLoaded = true;
			m_isValid = true;
			m_status = ComponentProcessStatus.Loaded;
		}

		private string KeyWhere(DBRefCollection columns, out DBParameterCollection parms)
		{
			parms = new DBParameterCollection();
			List<string> terms = new List<string>();
			foreach (DBRef column in columns)
			{
				// Parameters are named k0, k1, … in key order, and the provider's dialect adds its
				// own prefix.
				string name = GetProvider().Dialect.CreateParameterName("k" + parms.Count);
				terms.Add(column.Column + " = " + name);
				parms.Add(new DBParameter(name, UnderlyingDataStore.GetValue(column.Column)));
			}
			return String.Join(" AND ", terms);
		}

		#endregion

		#region Checks

		/// <summary>The checks of the required columns; the generated classes add theirs.</summary>
		protected virtual Result CheckAllRequired()
		{
			return Result.Success;
		}

		/// <summary>The checks that the rows the foreign keys point to exist; the generated classes add theirs.</summary>
		protected virtual Result CheckChildrenInDatabase()
		{
			return Result.Success;
		}

		/// <summary>Each key column must hold a value.</summary>
		public Result CheckRequiredIDs()
		{
			Result result = Result.Success;
			foreach (DBRef key in KeyColumns)
			{
				if (!HasValue(key.Column))
				{
					result = result.Add(new Result(2006, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", key.Column, GetType().Name)));
				}
			}
			return result;
		}

		/// <summary>The row must be in the database.</summary>
		public Result CheckInDatabase()
		{
			// A loaded component is taken to exist without a query. Otherwise the key must be
			// complete before the row is looked up.
			Result result = m_isLoaded ? Result.Success : CheckRequiredIDs();
			if (result.IsSuccess && !m_isLoaded)
			{
				result = LoadByKey();
				if (result.IsNoDataFound)
				{
					// A missing row is an error here, not NoDataFound.
					result = new Result(2002, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", GetType().Name));
				}
			}
			return result;
		}

		/// <summary>Adds to a where clause what makes a row unique besides its key; none by default.</summary>
		protected virtual void AddUniquePropertiesToWhereClause(DBOperativeCollection where)
		{
		}

		private Result CheckUnique(bool excludeSelf)
		{
			DBOperativeCollection where = new DBOperativeCollection();
			AddUniquePropertiesToWhereClause(where);
			// With no unique columns there is nothing to check, and no query runs.
			if (where.Count == 0)
			{
				return Result.Success;
			}
			SchemaTable schema = Schema;
			// On update the row being saved must not clash with itself. For a key (a, b) = (1, 2)
			// this adds "(a <> 1 OR b <> 2)", joined by AND to the unique columns.
			if (excludeSelf)
			{
				DBOperativeCollection notSelf = new DBOperativeCollection();
				foreach (DBRef key in KeyColumns)
				{
					notSelf.Add(new IDOperativeByCommonID(schema.ProductFamily, schema.CommonID + "." + schema.Columns.GetByName(key.Column).CommonID,
						ComparisonOperator.NE, UnderlyingDataStore.GetValue(key.Column)));
				}
				where.Add(new IDOpNestCollection(notSelf, Concatinator.Or, Concatinator.And));
			}
			DataTable table;
			Result result = Select(where, 1, out table);
			if (result.IsSuccess && table.Rows.Count > 0)
			{
				result = new Result(2001, ResultSeverity.Error, "A " + schema.CommonID + " with the same values exists already.");
			}
			return result;
		}

		private Result Validate(bool update)
		{
			// The required and foreign-key results are combined so that every error of both is
			// reported at once. The uniqueness query runs only when both pass.
			Result result = CheckAllRequired();
			result = result.Add(CheckChildrenInDatabase());
			if (result.IsSuccess)
			{
				result = CheckUnique(update);
			}
			// IsValid reflects the last validation. Any later property change clears it again.
			m_isValid = result.IsSuccess;
			return result;
		}

		#endregion

		#region Saving

		public virtual Result Add()
		{
			return InTransaction("A_" + m_sTableName, AddInternal, 2031);
		}

		public virtual Result Update()
		{
			return InTransaction("U_" + m_sTableName, UpdateInternal, 2032);
		}

		public virtual Result Delete()
		{
			return InTransaction("D_" + m_sTableName, DeleteInternal, 2033);
		}

		private Result InTransaction(string name, Func<Result> step, long exceptionCode)
		{
			Result result = BeginTransaction(name);
			if (!result.IsSuccess)
			{
				return result;
			}
			try
			{
				result = step();
			}
			catch (Exception ex)
			{
				result = new Result(exceptionCode, ResultSeverity.Exception, ex);
			}
			// The step's result is combined with the commit or rollback result. An exception is
			// caught first so that the rollback still runs, and it is reported under the given
			// code.
			return result + (result.IsSuccess ? CommitTransaction(name) : RollBackTransaction(name));
		}

		/// <summary>
		/// Inserts the row: a key column whose schema names a sequence (RefTable) takes its next value first, then the
		/// checks run, then the columns that hold a value are written.
		/// </summary>
		protected Result AddInternal()
		{
			SchemaTable schema = Schema;
			IComponentData store = UnderlyingDataStore;
			CDBProvider provider = GetProvider();
			m_status = ComponentProcessStatus.Adding;
			try
			{
				// Keys are drawn from their sequences before the checks, so the required and
				// uniqueness checks see the new key. nextval is not undone by a rollback, so a
				// failed add still uses up a number.
				foreach (DBRef key in KeyColumns)
				{
					SchemaColumn column = schema.Columns.GetByName(key.Column);
					if (column != null && !String.IsNullOrEmpty(column.RefTable) && IsEmptyValue(store.GetValue(key.Column)))
					{
						using (IDbCommand next = provider.CreateCommand("SELECT nextval('" + schema.Owner + "." + column.RefTable + "')"))
						{
							SetStoreValue(key.Column, next.ExecuteScalar());
						}
						// The drawn key is marked dirty like any value the caller set.
						store.SetDirty(key.Column);
					}
				}
				Result result = Validate(false);
				if (!result.IsSuccess)
				{
					return result;
				}
				List<string> columns = new List<string>();
				List<string> values = new List<string>();
				DBParameterCollection parms = new DBParameterCollection();
				foreach (SchemaColumn column in schema.Columns)
				{
					// Columns without a value are left out of the INSERT, so the table's own
					// defaults or NULL apply to them.
					if (!store.HasColumn(column.Name) || IsEmptyValue(store.GetValue(column.Name)))
					{
						continue;
					}
					string name = provider.Dialect.CreateParameterName("v" + parms.Count);
					columns.Add(column.Name);
					values.Add(name);
					parms.Add(new DBParameter(name, DataSource.ToColumnValue(column, store.GetValue(column.Name))));
				}
				result = DataServices.ExecSQLNonSelect(provider, String.Format("INSERT INTO {0} ({1}) VALUES ({2})",
					schema.QualifiedName, String.Join(", ", columns), String.Join(", ", values)), parms);
				if (result.IsSuccess)
				{
					store.ClearDirty();
					m_isLoaded = true;
				}
				return result;
			}
			finally
			{
				// Whether the insert succeeded, failed its checks or threw, the status ends as
				// Loaded only if the row was written, and as New otherwise.
				m_status = m_isLoaded ? ComponentProcessStatus.Loaded : ComponentProcessStatus.New;
			}
		}

		/// <summary>Writes the changed columns of the row, after the checks.</summary>
		protected Result UpdateInternal()
		{
			SchemaTable schema = Schema;
			IComponentData store = UnderlyingDataStore;
			CDBProvider provider = GetProvider();
			m_status = ComponentProcessStatus.Updating;
			try
			{
				Result result = Validate(true);
				if (!result.IsSuccess)
				{
					return result;
				}
				DBParameterCollection parms;
				string where = KeyWhere(KeyColumns, out parms);
				List<string> sets = new List<string>();
				foreach (SchemaColumn column in schema.Columns)
				{
					// Only changed non-key columns are written. The key is used in the WHERE
					// clause and is never changed by an update.
					if (!store.HasColumn(column.Name) || !store.IsDirty(column.Name) || IsKey(column.Name))
					{
						continue;
					}
					string name = provider.Dialect.CreateParameterName("v" + parms.Count);
					object value = store.IsNull(column.Name) ? null : store.GetValue(column.Name);
					sets.Add(column.Name + " = " + name);
					// A null or a "no value" default is written as a database NULL.
					parms.Add(new DBParameter(name, IsEmptyValue(value) ? DBNull.Value : DataSource.ToColumnValue(column, value)));
				}
				// When nothing changed, no statement runs and the result is the successful
				// validation.
				if (sets.Count > 0)
				{
					result = DataServices.ExecSQLNonSelect(provider, String.Format("UPDATE {0} SET {1} WHERE {2}",
						schema.QualifiedName, String.Join(", ", sets), where), parms);
				}
				if (result.IsSuccess)
				{
					store.ClearDirty();
				}
				return result;
			}
			finally
			{
				// The status goes back to Loaded even when validation or the update failed.
				m_status = ComponentProcessStatus.Loaded;
			}
		}

		/// <summary>Deletes the row.</summary>
		protected Result DeleteInternal()
		{
			m_status = ComponentProcessStatus.Deleting;
			DBParameterCollection parms;
			string where = KeyWhere(KeyColumns, out parms);
			int rows;
			Result result = DataServices.ExecSQLNonSelect(GetProvider(), "DELETE FROM " + Schema.QualifiedName + " WHERE " + where, parms, out rows);
			// A delete that touched no row is answered with NoDataFound rather than success.
			if (result.IsSuccess && rows == 0)
			{
				result = Result.NoDataFound;
			}
			// The row is treated as unloaded after any delete attempt, so a later read of the key
			// reloads it.
			m_status = result.IsSuccess ? ComponentProcessStatus.Deleted : ComponentProcessStatus.Loaded;
			m_isLoaded = false;
			return result;
		}

		private bool IsKey(string column)
		{
			foreach (DBRef key in KeyColumns)
			{
				// Column names are compared without regard to case.
				if (String.Equals(key.Column, column, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		public virtual void Dispose()
		{
			m_children.Clear();
		}
	}

	/// <summary>A component of a table that links two others; its key is made of their keys.</summary>
	[Serializable()]
	public abstract class LinkComponent : Component
	{
		protected LinkComponent()
		{
		}

		protected LinkComponent(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>Helpers for the components' where clauses.</summary>
	public static class ComponentUtils
	{
		/// <summary>Adds "column = value" to the where clause for each listed column that holds a value in the component.</summary>
		public static void AddValidValues(Component component, DBRefCollection columns, DBOperativeCollection where)
		{
			SchemaTable schema = component.Schema;
			foreach (DBRef column in columns)
			{
				object value = component.UnderlyingDataStore.GetValue(column.Column);
				SchemaColumn schemaColumn = schema.Columns.GetByName(column.Column);
				// Columns without a value, or unknown to the schema, add no condition.
				if (!Component.IsEmptyValue(value) && schemaColumn != null)
				{
					where.Add(new IDOperativeByCommonID(schema.ProductFamily, schema.CommonID + "." + schemaColumn.CommonID, ComparisonOperator.EQ, value));
				}
			}
		}
	}
}
