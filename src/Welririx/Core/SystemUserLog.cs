// Another module's class (Welririx.Core session log, CORE.SYSUSERLOG), written here for AccessUser.Login/Logout and its session checks.
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Result = Welririx.Core.Result;

namespace Welririx.Core
{
	/// <summary>
	/// System User Log: one row per authenticated session of a user.
	/// </summary>
	[Serializable()]
	public class SystemUserLog : Component, ISystemUserLog
	{
		/// <summary>
		/// The schema is built once by GetSchemaTable under m_SchemaTableSync and shared by every
		/// instance.
		/// </summary>
		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// Holds the six column values. UnderlyingDataStore exposes this object, and the properties
		/// read and write its fields.
		/// </summary>
		private SystemUserLog.SystemUserLogBaseData _systemUserLogBaseData = new SystemUserLog.SystemUserLogBaseData();

		public class SystemUserLogBaseData : ComponentData<SystemUserLogBaseData>
		{
			/// <summary>
			/// The count 6 matches the indexes 0 to 5 from GetColumnIndex and the six fields copied
			/// by Copy.
			/// </summary>
			public SystemUserLogBaseData() : base(6)
			{
			}

			override public int GetColumnIndex(string name)
			{
				// Upper-casing makes the lookup ignore case, so "logkey" gives 1. An unknown name
				// falls through to -1.
				switch (name.ToUpper())
				{
					case "ADDDTTM":		return 0;
					case "LOGKEY":		return 1;
					case "SESSIONID":	return 2;
					case "USRNAME":		return 3;
					case "VALIDSESSION":	return 4;
					case "WINDOWSNAME":	return 5;
				}
				return -1;
			}

			override protected void Copy(SystemUserLogBaseData from, SystemUserLogBaseData to)
			{
				to.ADDDTTM = from.ADDDTTM;
				to.LOGKEY = from.LOGKEY;
				to.SESSIONID = from.SESSIONID;
				to.USRNAME = from.USRNAME;
				to.VALIDSESSION = from.VALIDSESSION;
				to.WINDOWSNAME = from.WINDOWSNAME;
			}

			/// <summary>Added date and time</summary>
			public System.DateTime ADDDTTM;
			/// <summary>Log Key</summary>
			public int LOGKEY;
			/// <summary>Session ID</summary>
			public string SESSIONID;
			/// <summary>User Name</summary>
			public string USRNAME;
			/// <summary>Valid Session ('Y'/'N')</summary>
			public string VALIDSESSION;
			/// <summary>Windows Name</summary>
			public string WINDOWSNAME;
		} // end public class SystemUserLogBaseData

		// Default constructor
		public SystemUserLog()
		{
			m_sTableName = "SYSUSERLOG";
			// LOGKEY is the only key column, matching the single entry in PrimaryKeyColl in the
			// schema.
			KeyColumns.Add(new DBRef(m_sTableName, "LOGKEY"));

			// Runs last so that every field starts from its default before first use.
			SetDefaultValues();
		}


		#region Table Properties

		/// <summary>
		/// User Name
		/// </summary>
		public virtual string UserName
		{
			get
			{
				// When CanAutoLoad allows it for this column, LoadByKey fills the record before
				// the field is read.
				if (CanAutoLoad("USRNAME")) LoadByKey();
				return _systemUserLogBaseData.USRNAME;
			}
			set
			{
				SetString("USRNAME", ref _systemUserLogBaseData.USRNAME, value);
			}
		}

		/// <summary>
		/// Windows Name
		/// </summary>
		public virtual string WindowsName
		{
			get
			{
				if (CanAutoLoad("WINDOWSNAME")) LoadByKey();
				return _systemUserLogBaseData.WINDOWSNAME;
			}
			set
			{
				SetString("WINDOWSNAME", ref _systemUserLogBaseData.WINDOWSNAME, value);
			}
		}

		/// <summary>
		/// Session ID
		/// </summary>
		public virtual string SessionID
		{
			get
			{
				if (CanAutoLoad("SESSIONID")) LoadByKey();
				return _systemUserLogBaseData.SESSIONID;
			}
			set
			{
				SetString("SESSIONID", ref _systemUserLogBaseData.SESSIONID, value);
			}
		}

		/// <summary>
		/// Valid Session, stored as 'Y'/'N'
		/// </summary>
		public virtual bool IsValidSession
		{
			get
			{
				if (CanAutoLoad("VALIDSESSION")) LoadByKey();
				// Only an exact "Y" reads as true; "N", null or "y" all read as false.
				return (_systemUserLogBaseData.VALIDSESSION == "Y");
			}
			set
			{
				// a bool always has a value, so the column is never left null
				SetString("VALIDSESSION", ref _systemUserLogBaseData.VALIDSESSION, value ? "Y" : "N");
			}
		}

		// The body shared by the string properties: dirty, null flag, value, changed event.
		private void SetString(string column, ref string field, string value)
		{
			// Loading first means the comparison below is against the stored value rather than the
			// default.
			if (CanAutoLoad(column)) LoadByKey();

			bool bFireChangedEvent = false;

			// Setting the same value again marks nothing dirty and fires no event.
			if (field != value)
			{
				_systemUserLogBaseData.SetDirty(column);
				bFireChangedEvent = true;
			}

			// When IsEmptyValue says so, the column is flagged null and the field holds
			// NullDefault.StringDefault instead of the given value.
			if (IsEmptyValue(value))
			{
				_systemUserLogBaseData.SetNull(column);
				field = NullDefault.StringDefault;
			}
			else
			{
				_systemUserLogBaseData.SetNotNull(column);
				field = value;
			}

			// The event receives the stored field, which for an empty input is the null default,
			// not the value passed in.
			if (bFireChangedEvent)
				InternalOnPropertyChanged(column, field);
		}

		#endregion


		#region Virtual properties

		public override string SystemLicense
		{
			get
			{
				// Requires no system licence name, unlike names such as SystemLicenses.ACCESS.
				return "";
			}
		}

		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _systemUserLogBaseData;
			}
		}

		#endregion


		#region Virtual Functions

		override public void SetDefaultValues()
		{
			_systemUserLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_systemUserLogBaseData.LOGKEY = NullDefault.IntDefault;
			_systemUserLogBaseData.SESSIONID = NullDefault.StringDefault;
			_systemUserLogBaseData.USRNAME = NullDefault.StringDefault;
			// Matches the column default "N", so a new log reads as an invalid session until
			// IsValidSession is set.
			_systemUserLogBaseData.VALIDSESSION = "N";
			_systemUserLogBaseData.WINDOWSNAME = NullDefault.StringDefault;
			base.SetDefaultValues();
		}

		#endregion


		#region GetSchemaTable and Support Functions

		/// <summary>
		/// The schema of CORE.SYSUSERLOG (product family "Core", common id "SystemUserLog").
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			lock (m_SchemaTableSync)
			{
				// The first call builds the table, and every later call returns the same instance.
				// SchemaRegistry finds this public static method by reflection and indexes the
				// result under "Core.SystemUserLog", "Core.SYSUSERLOG" and the moniker.
				if (m_SchemaTable == null)
				{
					oTable = new SchemaTable();
					oTable.Name = "SYSUSERLOG";
					oTable.Owner = "Core";
					oTable.CommonID = "SystemUserLog";
					oTable.ProductFamily = "Core";
					oTable.HasNullRec = false;
					// SchemaRegistry.GetByMoniker looks up this string, which is how
					// SqlBuilderFactory reaches this table.
					oTable.Moniker = "Welririx.Core.SystemUserLog";
					oTable.TableType = TableType.UserDefined;

					SchemaColumn oColumn;

					oColumn = new SchemaColumn();
					oColumn.Name = "ADDDTTM";
					oColumn.CommonID = "AddedDateTime";
					oColumn.DataType = "T";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.DefaultValue = "GETDATE()";
					oTable.Columns.Add("ADDDTTM", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "LOGKEY";
					oColumn.CommonID = "LogKey";
					oColumn.DataType = "I";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.DefaultValue = "";
					oColumn.Key = "PRIMARY";
					oColumn.RefTable = "ZEQ_SYSUSERLOG";
					// The key is recorded both on the column and in the table's primary key list.
					oTable.PrimaryKeyColl.Add("LOGKEY");
					oTable.Columns.Add("LOGKEY", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "SESSIONID";
					oColumn.CommonID = "SessionID";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					oColumn.Length = 100;
					oColumn.DefaultValue = "";
					oTable.Columns.Add("SESSIONID", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "USRNAME";
					oColumn.CommonID = "UserName";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					oColumn.Length = 20;
					oColumn.DefaultValue = "";
					oTable.Columns.Add("USRNAME", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "VALIDSESSION";
					oColumn.CommonID = "IsValidSession";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					// One character is enough for the 'Y'/'N' values that IsValidSession writes.
					oColumn.Length = 1;
					oColumn.DefaultValue = "N";
					oColumn.HasCheckConstraint = true;
					oTable.Columns.Add("VALIDSESSION", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "WINDOWSNAME";
					oColumn.CommonID = "WindowsName";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					oColumn.Length = 50;
					oColumn.DefaultValue = "";
					oTable.Columns.Add("WINDOWSNAME", oColumn);

					// The cache is assigned only after all six columns are added. If a step
					// throws, the cache stays null and the next call rebuilds the table.
					m_SchemaTable = oTable;
				}
			}

			oTable = m_SchemaTable;

			// Always returns Success; only oTable carries information.
			return result;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			oTable = null;
			result = SystemUserLog.GetSchemaTable(out oTable);

			if (result.IsSuccess)
			{
				// Appends the parent class's columns only when the static table was obtained,
				// which GetSchemaTable always reports.
				result = this.AppendParentClassColumnsToSchema(ref oTable);
			}

			return result;
		}

		#endregion

	}	// public class SystemUserLog : Component, ISystemUserLog
}	// namespace Welririx.Core
