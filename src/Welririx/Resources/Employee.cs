// Another module's class (Welririx.Resources employee, RESOURCES.EMPLOYEE), written here for AccessUser's active-employee check and employee-name queries.
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Result = Welririx.Core.Result;

namespace Welririx.Resources
{
	/// <summary>
	/// Employee: the person behind an access user, with hire and expire dates.
	/// </summary>
	[Serializable()]
	public class Employee : Component, IEmployee
	{
		/// <summary>
		/// Built on the first GetSchemaTable call and then shared by every Employee. Access goes
		/// through the lock object below.
		/// </summary>
		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// Holds this component's row values. UnderlyingDataStore exposes it, and SetDefaultValues
		/// resets it.
		/// </summary>
		private Employee.EmployeeBaseData _employeeBaseData = new Employee.EmployeeBaseData();

		public class EmployeeBaseData : ComponentData<EmployeeBaseData>
		{
			/// <summary>
			/// The 4 matches the four column fields, which GetColumnIndex numbers 0 to 3. A new
			/// column needs this count, both methods below and a field.
			/// </summary>
			public EmployeeBaseData() : base(4)
			{
			}

			override public int GetColumnIndex(string name)
			{
				// Matching ignores case, so "empId" gives 1. Any name not listed gives -1. A null
				// name throws on ToUpper.
				switch (name.ToUpper())
				{
					case "CONTACTKEY":	return 0;
					case "EMPID":		return 1;
					case "EXPDATE":		return 2;
					case "HIREDATE":	return 3;
				}
				return -1;
			}

			/// <summary>
			/// Copies all four column fields. Any column left out here would not carry over between
			/// copies.
			/// </summary>
			override protected void Copy(EmployeeBaseData from, EmployeeBaseData to)
			{
				to.CONTACTKEY = from.CONTACTKEY;
				to.EMPID = from.EMPID;
				to.EXPDATE = from.EXPDATE;
				to.HIREDATE = from.HIREDATE;
			}

			/// <summary>Contact Key</summary>
			public int CONTACTKEY;
			/// <summary>Employee ID</summary>
			public string EMPID;
			/// <summary>Expire Date</summary>
			public System.DateTime EXPDATE;
			/// <summary>Hire Date</summary>
			public System.DateTime HIREDATE;
		} // end public class EmployeeBaseData

		// Default constructor
		public Employee()
		{
			// The table name is set first because the key's DBRef is built from m_sTableName.
			m_sTableName = "EMPLOYEE";
			KeyColumns.Add(new DBRef(m_sTableName, "EMPID"));

			// Every column starts at its NullDefault value until a load or a setter changes it.
			SetDefaultValues();
		}


		#region Table Properties

		/// <summary>
		/// Employee ID, the key (set by the caller; no sequence)
		/// </summary>
		public virtual string EmployeeID
		{
			get
			{
				return _employeeBaseData.EMPID;
			}
			set
			{
				// Unlike the other setters, this one does not auto-load first. EMPID is the key
				// that LoadByKey would use.
				bool bFireChangedEvent = false;

				if (_employeeBaseData.EMPID != value)
				{
					_employeeBaseData.SetDirty("EMPID");
					// A new key refers to a different row, so the validated and loaded flags are
					// cleared.
					IsValid = false;
					IsLoaded = false;
					bFireChangedEvent = true;
				}

				// An empty key stores StringDefault and flags the column null, rather than keeping
				// the value given.
				if (IsEmptyValue(value))
				{
					_employeeBaseData.SetNull("EMPID");
					_employeeBaseData.EMPID = NullDefault.StringDefault;
				}
				else
				{
					_employeeBaseData.SetNotNull("EMPID");
					_employeeBaseData.EMPID = value;
				}
				// The parent is notified before the changed event, and only when the value
				// differed from the old one.
				if (bFireChangedEvent)
				{
					NotifyParent();
					InternalOnPropertyChanged("EMPID", _employeeBaseData.EMPID);
				}
			}
		}

		/// <summary>
		/// Hire Date
		/// </summary>
		public virtual System.DateTime HireDate
		{
			get
			{
				// Reading may call LoadByKey first when CanAutoLoad allows it for this column, so
				// the value can come from the stored row.
				if (CanAutoLoad("HIREDATE")) LoadByKey();
				return _employeeBaseData.HIREDATE;
			}
			set
			{
				SetDate("HIREDATE", ref _employeeBaseData.HIREDATE, value);
			}
		}

		/// <summary>
		/// Expire Date
		/// </summary>
		public virtual System.DateTime ExpireDate
		{
			get
			{
				if (CanAutoLoad("EXPDATE")) LoadByKey();
				return _employeeBaseData.EXPDATE;
			}
			set
			{
				SetDate("EXPDATE", ref _employeeBaseData.EXPDATE, value);
			}
		}

		/// <summary>
		/// Contact Key (RESOURCES.CONTACT)
		/// </summary>
		public virtual int ContactKey
		{
			get
			{
				if (CanAutoLoad("CONTACTKEY")) LoadByKey();
				return _employeeBaseData.CONTACTKEY;
			}
			set
			{
				// Loading before the comparison means the check sees the stored key, not the
				// default left by SetDefaultValues.
				if (CanAutoLoad("CONTACTKEY")) LoadByKey();

				bool bFireChangedEvent = false;

				if (_employeeBaseData.CONTACTKEY != value)
				{
					_employeeBaseData.SetDirty("CONTACTKEY");
					bFireChangedEvent = true;
				}

				// An empty key becomes IntDefault and is flagged null. The event then carries this
				// normalized value.
				if (IsEmptyValue(value))
				{
					_employeeBaseData.SetNull("CONTACTKEY");
					_employeeBaseData.CONTACTKEY = NullDefault.IntDefault;
				}
				else
				{
					_employeeBaseData.SetNotNull("CONTACTKEY");
					_employeeBaseData.CONTACTKEY = value;
				}

				if (bFireChangedEvent)
					InternalOnPropertyChanged("CONTACTKEY", _employeeBaseData.CONTACTKEY);
			}
		}

		// The body shared by the date properties: dirty, null flag, value, changed event.
		private void SetDate(string column, ref DateTime field, DateTime value)
		{
			// The field is passed by ref so that it writes straight into _employeeBaseData. The
			// column name must match that field for the dirty and null flags to line up.
			if (CanAutoLoad(column)) LoadByKey();

			bool bFireChangedEvent = false;

			if (field != value)
			{
				_employeeBaseData.SetDirty(column);
				bFireChangedEvent = true;
			}

			// An empty date is stored as DateTimeDefault and flagged null. The comparison above
			// uses the raw value, before this normalization.
			if (IsEmptyValue(value))
			{
				_employeeBaseData.SetNull(column);
				field = NullDefault.DateTimeDefault;
			}
			else
			{
				_employeeBaseData.SetNotNull(column);
				field = value;
			}

			if (bFireChangedEvent)
				InternalOnPropertyChanged(column, field);
		}

		#endregion


		#region Virtual properties

		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Hidden from clients. The base component reads and writes the row through this store.
		/// </summary>
		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _employeeBaseData;
			}
		}

		#endregion


		#region Virtual Functions

		/// <summary>
		/// Each of the four columns goes back to its null default before the base class resets its
		/// own state.
		/// </summary>
		override public void SetDefaultValues()
		{
			_employeeBaseData.CONTACTKEY = NullDefault.IntDefault;
			_employeeBaseData.EMPID = NullDefault.StringDefault;
			_employeeBaseData.EXPDATE = NullDefault.DateTimeDefault;
			_employeeBaseData.HIREDATE = NullDefault.DateTimeDefault;
			base.SetDefaultValues();
		}

		#endregion


		#region GetSchemaTable and Support Functions

		/// <summary>
		/// The schema of RESOURCES.EMPLOYEE (product family "Resources", common id "Employee").
		/// Its null record is EMPID ' ', the value AccessUser stores when it has no employee.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			// Every call takes the lock, but the table is built only while the cached field is
			// still null. Later calls just reuse it.
			lock (m_SchemaTableSync)
			{
				if (m_SchemaTable == null)
				{
					oTable = new SchemaTable();
					oTable.Name = "EMPLOYEE";
					oTable.Owner = "Resources";
					oTable.CommonID = "Employee";
					oTable.ProductFamily = "Resources";
					oTable.HasNullRec = true;
					oTable.Moniker = "Welririx.Resources.Employee";
					oTable.TableType = TableType.UserDefined;

					SchemaColumn oColumn;

					oColumn = new SchemaColumn();
					oColumn.Name = "CONTACTKEY";
					// The common id is "Contact", not the property name ContactKey. The FKey
					// settings point it at CONTACTKEY in Resources.CONTACT.
					oColumn.CommonID = "Contact";
					oColumn.DataType = "I";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.DefaultValue = "";
					oColumn.FKey = "Resources.CONTACT";
					oColumn.FKeyAsCommonID = "Resources.Contact";
					oColumn.FKeyColName = "CONTACTKEY";
					oTable.Columns.Add("CONTACTKEY", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "EMPID";
					oColumn.CommonID = "EmployeeID";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					// Holds at most 12 characters. EMPID is both the primary key here and the key
					// column the constructor adds.
					oColumn.Length = 12;
					oColumn.DefaultValue = "";
					oColumn.Key = "PRIMARY";
					oTable.PrimaryKeyColl.Add("EMPID");
					oTable.Columns.Add("EMPID", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "EXPDATE";
					oColumn.CommonID = "ExpireDate";
					oColumn.DataType = "T";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.DefaultValue = "";
					oTable.Columns.Add("EXPDATE", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "HIREDATE";
					oColumn.CommonID = "HireDate";
					oColumn.DataType = "T";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.DefaultValue = "";
					oTable.Columns.Add("HIREDATE", oColumn);

					m_SchemaTable = oTable;
				}
			}

			// Read from the cache for every caller, including the first one, which just built it.
			oTable = m_SchemaTable;

			return result;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			oTable = null;
			result = Employee.GetSchemaTable(out oTable);

			if (result.IsSuccess)
			{
				// Runs only when the static schema succeeded. Because of ref, it may hand back a
				// different table than the cached one.
				result = this.AppendParentClassColumnsToSchema(ref oTable);
			}

			return result;
		}

		#endregion

	}	// public class Employee : Component, IEmployee
}	// namespace Welririx.Resources
