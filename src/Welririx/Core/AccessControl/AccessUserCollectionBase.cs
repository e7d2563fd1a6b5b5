using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Welririx.Process;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.CoreConversion;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.ExceptionHandling;
using Welririx.Core.Service;
using Welririx.Core.Conversion;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Generated collection for AccessUser 
	/// Source table(s): CORE_ACCESSCONTROL.ZACCUSR.
	/// </summary>
	[GeneratedCode("Example Code Generator Rev 8.4.0.0", "8.4.0.0")]
	public class AccessUserCollectionBase : ComponentCollection, IAccessUserCollectionBase
	{
		#region Fields

		private AccessUserBase.AccessUserBaseData _accessUserBaseData = new AccessUserBase.AccessUserBaseData();

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Constructor
		/// </summary>
		public AccessUserCollectionBase()
		{
			m_sTableName = "ZACCUSR";

			KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			IDColumns.Add(new DBRef(m_sTableName, "USRNAME"));
		
			SetDefaultValues();
		}

		/// <summary>
		/// A constructor allows control of serialization.
		/// </summary>
		/// <param name="info">The object storing serialized data.</param>
		/// <param name="context">The source of the serialized data.</param>
		public AccessUserCollectionBase(SerializationInfo info, StreamingContext context): base(info, context)
		{
			m_sTableName = "ZACCUSR";

			KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			IDColumns.Add(new DBRef(m_sTableName, "USRNAME"));
		
			SetDefaultValues();
		}
		
		#endregion

		#region Properties

		#region Public child moniker

		/// <summary>
		/// Retrieves the child object moniker.
		/// </summary>
		protected override string ChildMoniker 
		{
			get { return "Welririx.Core.AccessControl.AccessUser"; }
		}

		#endregion

		#region Public properties

		/// <summary> 
		/// Description: The reference to employee.
		/// Source: ZACCUSR.EMPID(typeof(System.String))
		/// </summary>
		/// <value>The Employee as System.String</value>
		public virtual string Employee
		{
			get
			{
				#region template content

				#region General
				if (this.CanAutoLoad("EMPID"))
				base.LoadByKey();
				#endregion

				return _accessUserBaseData.EMPID;

				#endregion
			}
			set
			{
				#region template content

				#region General
				if (this.CanAutoLoad("EMPID"))
				base.LoadByKey();
				bool notify = false;
				#endregion

				#region Record update
				if ((_accessUserBaseData.EMPID != value))
				{
					_accessUserBaseData.SetDirty("EMPID");
					notify = true;
				}
				
				if (Component.IsEmptyValue(value))
				{
					_accessUserBaseData.SetNull("EMPID");
					_accessUserBaseData.EMPID = NullDefault.StringDefault;
				}
				else
				{
					_accessUserBaseData.SetNotNull("EMPID");
					_accessUserBaseData.EMPID = value;
				}
				#endregion

				#region General
				if (notify)
				base.InternalOnPropertyChanged("EMPID", _accessUserBaseData.EMPID);
				#endregion

				#endregion
			}
		}
		
		/// <summary> 
		/// Description: The unique ID to identify a user account.
		/// Source: ZACCUSR.USRKEY(typeof(System.Int32))
		/// </summary>
		/// <value>The UserKey as System.Int32</value>
		public virtual int UserKey
		{
			get
			{
				#region template content

				#region General
				#endregion

				return _accessUserBaseData.USRKEY;

				#endregion
			}
			set
			{
				#region template content

				#region General
				bool notify = false;
				bool firePropertyChanged = false;
				#endregion

				#region Record update
				if ((_accessUserBaseData.USRKEY != value))
				{
					_accessUserBaseData.SetDirty("USRKEY");
					firePropertyChanged = true;
					IsValid = false;
					IsLoaded = false;
					notify = true;
				}
				
				if (Component.IsEmptyValue(value))
				{
					_accessUserBaseData.SetNull("USRKEY");
					_accessUserBaseData.USRKEY = NullDefault.IntDefault;
				}
				else
				{
					_accessUserBaseData.SetNotNull("USRKEY");
					_accessUserBaseData.USRKEY = value;
				}
				#endregion

				#region General
				if (notify)
				NotifyParent();
				if(firePropertyChanged)
				base.InternalOnPropertyChanged("USRKEY", _accessUserBaseData.USRKEY);
				#endregion

				#endregion
			}
		}

		/// <summary>
		/// The license used for this component.
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				string licName = "";
				return licName;
			}
		}
		#endregion

		#region Public underlying data store

		/// <summary>
		/// Allows access to the underlying data store.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Server)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _accessUserBaseData;
			}
		}

		#endregion

		#region Public Virtual Methods

		/// <summary>
		/// Retrieves a value by name for this component.  This will be a localized value.
		/// </summary>
		/// <param name="name">property name as defined in the .IAccessUserCollection file</param>
		public override object GetDataValue(string name)
		{
			object retObj = null;
			
			switch (name.ToUpper())
			{
				case "EMPID":
					if (CanAutoLoad(name))
						LoadByKey();
	
					retObj = _accessUserBaseData.EMPID;
					break;
				case "USRKEY":
					retObj = _accessUserBaseData.USRKEY;
					break;
				default:
					retObj = base.GetDataValue(name);
					break;
			}
			
			return retObj;
		}

		/// <summary>
		/// Get a schema table of the underlying data object
		/// </summary> 
		/// <param name="oTable">Schema Table</param>
		/// <returns>Result</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return AccessUserBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Get a schema table of the underlying data object
		/// </summary> 
		/// <param name="oTable">Schema Table</param>
		/// <returns>Result</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return AccessUserBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets a value by name in the component.
		/// </summary>
		/// <param name="name">property name as defined in the .IAccessUserCollection file</param>
		/// <param name="value">The new value to assign</param>
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			
			switch (name.ToUpper())
			{
				case "EMPID":
					if (CanAutoLoad(name))
						LoadByKey();
	
					if (value is string)
					{
						if ((string)value != _accessUserBaseData.EMPID)
						{
							_accessUserBaseData.SetDirty("EMPID");
							_accessUserBaseData.EMPID = (string)value;
							base.InternalOnPropertyChanged("EMPID", _accessUserBaseData.EMPID);
						}
						if (Component.IsEmptyValue(value))
						{
							_accessUserBaseData.SetNull("EMPID");
						}
						else
						{
							_accessUserBaseData.SetNotNull("EMPID");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "USRKEY":
					if (value is int)
					{
						if ((int)value != _accessUserBaseData.USRKEY)
						{
							_accessUserBaseData.SetDirty("USRKEY");
							IsValid = false;
							IsLoaded = false;
							_accessUserBaseData.USRKEY = (int)value;
							NotifyParent();
							base.InternalOnPropertyChanged("USRKEY", _accessUserBaseData.USRKEY);
						}
						if (Component.IsEmptyValue(value))
						{
							_accessUserBaseData.SetNull("USRKEY");
						}
						else
						{
							_accessUserBaseData.SetNotNull("USRKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				default:
					result = base.SetDataValue(name, value);
					break;
			}
			
			return result;
		}

		/// <summary>
		/// Sets all default values as defined in the database, or
		/// as defined by code generation when in keeping with business
		/// rules.
		/// </summary>
		public override void SetDefaultValues()
		{
	
			_accessUserBaseData.ADDBY = NullDefault.StringDefault;
			_accessUserBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_accessUserBaseData.AUTHCODE = NullDefault.StringDefault;
			_accessUserBaseData.DATAGRP = NullDefault.StringDefault;
			_accessUserBaseData.EMPID = NullDefault.StringDefault;
			_accessUserBaseData.EXPDAYS = NullDefault.IntDefault;
			_accessUserBaseData.ISREPORTAUTHOR = "N";
			_accessUserBaseData.LOGINATTEMPTS = NullDefault.IntDefault;
			_accessUserBaseData.MODBY = NullDefault.StringDefault;
			_accessUserBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_accessUserBaseData.NTUSRNAME = NullDefault.StringDefault;
			_accessUserBaseData.PASSEXPDTTM = NullDefault.DateTimeDefault;
			_accessUserBaseData.ROLEADMIN = "N";
			_accessUserBaseData.UNIQUEPWD = NullDefault.StringDefault;
			_accessUserBaseData.USRKEY = NullDefault.IntDefault;
			_accessUserBaseData.USRNAME = NullDefault.StringDefault;
			base.SetDefaultValues();
		}

		#endregion

		#endregion
	}
}
