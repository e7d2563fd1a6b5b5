using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Resources;
using Welririx.Server;
using Welririx.Core.Reporting;
using Welririx.Core.License;
using Welririx.Core.License.Audit;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Provides an inherittable class for access user to inherit and extend the base class
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class AccessUserBase : Component, IAccessUserBase
	{
		#region Private Variables
		private AccessUserBaseData _accessUserBaseData = new AccessUserBaseData();
		#endregion
		#region Constructors
		/// <summary>
		/// Contructor for this component
		/// </summary>
		public AccessUserBase() 
		{
			m_sTableName = "ZACCUSR";
			KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			IDColumns.Add(new DBRef(m_sTableName, "USRNAME"));
		    SetDefaultValues();

		}

		/// <summary>
		/// Contructor for serializing  the component.
		/// </summary>                                                           
		public AccessUserBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ZACCUSR";
			KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			IDColumns.Add(new DBRef(m_sTableName, "USRNAME"));
		    SetDefaultValues();

		}

		#endregion // Constructors
#region Properties

		/// <summary>
		/// Gets the collection AuditUsers of the AccessUser component. Relationship Name:  Core.License.Audit.UFK_ACCUSR_AUDIT
		/// </summary>
		/// <value>
		/// Returns the IUserCollection interface.
		/// </value>
		public virtual Welririx.Core.License.Audit.IUserCollection AuditUsers
		{
			get
			{
	IComponent aComponent;
	Result result = GetChild("Welririx.Core.License.Audit.UserCollection", "AuditUsers", out aComponent);
	if(result[0].Code == Result.DEF_SUCCESS) 
	{
		((Core.License.Audit.IUserCollectionBase)(Core.License.Audit.IUserCollection)aComponent).User = _accessUserBaseData.USRKEY;
	}
	return (Welririx.Core.License.Audit.IUserCollection)aComponent;
			}
		}		
		/// <summary>
		/// Gets and sets the AuthorizationCode value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is string.
		/// </value>
		public virtual System.String AuthorizationCode
		{
			get
			{
				if (CanAutoLoad("AUTHCODE")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.AUTHCODE;
			}
			set
			{
				if (CanAutoLoad("AUTHCODE")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.AUTHCODE != value)
				{	
					_accessUserBaseData.SetDirty("AUTHCODE");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("AUTHCODE");
					}
					_accessUserBaseData.AUTHCODE = NullDefault.StringDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("AUTHCODE");
					_accessUserBaseData.AUTHCODE = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("AUTHCODE", _accessUserBaseData.AUTHCODE);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the DataGroup value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is string.
		/// </value>
		public virtual System.String DataGroup
		{
			get
			{
				if (CanAutoLoad("DATAGRP")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.DATAGRP;
			}
			set
			{
				if (CanAutoLoad("DATAGRP")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.DATAGRP != value)
				{	
					_accessUserBaseData.SetDirty("DATAGRP");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("DATAGRP");
					}
					_accessUserBaseData.DATAGRP = NullDefault.StringDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("DATAGRP");
					_accessUserBaseData.DATAGRP = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("DATAGRP", _accessUserBaseData.DATAGRP);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the Employee component of this AccessUser component. Relationship Name:  Welririx_Core.FK_ZACCUSR_EMPID1
		/// </summary>
		/// <value>
		/// Returns the IEmployee interface.
		/// </value>
		public virtual Welririx.Resources.IEmployee Employee
		{
			get
			{
				if(CanAutoLoad("EMPID")) 
				{
					LoadByKey();
				}	
				Result result = null; 
				IComponent aComponent = null;
				if (_accessUserBaseData.EMPID == NullDefault.StringDefault)
				{
					// If we are creating a new record and there is a relationship
					// we want to flag the value as not null so that it passes "Required"
					// attribute checking so that when the save occurs the value will
					// be written to the database and filled with a space.
					_accessUserBaseData.EMPID = " ";
					_accessUserBaseData.SetNotNull("EMPID");
				}   
				result = GetChild("Welririx.Resources.Employee", "Employee", ref aComponent, true);
				if(result[0].Code == 30) 
				{
					((Resources.IEmployeeBase)(Resources.IEmployee)aComponent).EmployeeID = _accessUserBaseData.EMPID;
				}
				else if (aComponent != null) 
				{
					_accessUserBaseData.EMPID = ((Resources.IEmployeeBase)(Resources.IEmployee)aComponent).EmployeeID;
					InternalOnPropertyChanged("EMPID", this._accessUserBaseData.EMPID);
				}
				return (Welririx.Resources.IEmployee)aComponent;
			}
			set
			{
				if (CanAutoLoad("EMPID")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (( value == null && _accessUserBaseData.EMPID != NullDefault.StringDefault ) || ( value != null && _accessUserBaseData.EMPID != ((Resources.IEmployeeBase)value).EmployeeID))
				{	
					_accessUserBaseData.SetDirty("EMPID");
					propertyChanged = true;
				}
				if (value == null || ((Resources.IEmployeeBase)value).EmployeeID == "")
				{
					RemoveChild("Welririx.Resources.Employee", "Employee");
					_accessUserBaseData.EMPID = " ";
				}
				else
				{
					SetChild("Welririx.Resources.Employee", "Employee", value);
					_accessUserBaseData.EMPID =((Resources.IEmployeeBase)value).EmployeeID;
				}
				_accessUserBaseData.SetNotNull("EMPID"); // This property is relationship based, so it never goes null
				if (propertyChanged)
				{
					InternalOnPropertyChanged("EMPID", this._accessUserBaseData.EMPID);
				}
			}
		}		
		/// <summary>
		/// Gets and sets the ExpiredDays value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is int.
		/// </value>
		public virtual System.Int32 ExpiredDays
		{
			get
			{
				if (CanAutoLoad("EXPDAYS")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.EXPDAYS;
			}
			set
			{
				if (CanAutoLoad("EXPDAYS")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.EXPDAYS != value)
				{	
					_accessUserBaseData.SetDirty("EXPDAYS");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("EXPDAYS");
					}
					_accessUserBaseData.EXPDAYS = NullDefault.IntDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("EXPDAYS");
					_accessUserBaseData.EXPDAYS = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("EXPDAYS", _accessUserBaseData.EXPDAYS);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the IsReportAuthor value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is bool.
		/// </value>
		public virtual System.Boolean IsReportAuthor
		{
			get
			{
				if (CanAutoLoad("ISREPORTAUTHOR")) 
				{
					LoadByKey();
				}	
							
				return (_accessUserBaseData.ISREPORTAUTHOR == "Y");
			}
			set
			{
				if (CanAutoLoad("ISREPORTAUTHOR")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.ISREPORTAUTHOR != (value ? "Y" : "N") )
				{	
					_accessUserBaseData.SetDirty("ISREPORTAUTHOR");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("ISREPORTAUTHOR");
					}
					_accessUserBaseData.ISREPORTAUTHOR = "N";	
				}
				else
				{
					_accessUserBaseData.SetNotNull("ISREPORTAUTHOR");
					_accessUserBaseData.ISREPORTAUTHOR = value ? "Y" : "N";
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("ISREPORTAUTHOR", _accessUserBaseData.ISREPORTAUTHOR);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the LoginAttempts value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is int.
		/// </value>
		public virtual System.Int32 LoginAttempts
		{
			get
			{
				if (CanAutoLoad("LOGINATTEMPTS")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.LOGINATTEMPTS;
			}
			set
			{
				if (CanAutoLoad("LOGINATTEMPTS")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.LOGINATTEMPTS != value)
				{	
					_accessUserBaseData.SetDirty("LOGINATTEMPTS");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("LOGINATTEMPTS");
					}
					_accessUserBaseData.LOGINATTEMPTS = NullDefault.IntDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("LOGINATTEMPTS");
					_accessUserBaseData.LOGINATTEMPTS = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("LOGINATTEMPTS", _accessUserBaseData.LOGINATTEMPTS);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the PasswordExpireDate value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is DateTime.
		/// </value>
		public virtual System.DateTime PasswordExpireDate
		{
			get
			{
				if (CanAutoLoad("PASSEXPDTTM")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.PASSEXPDTTM;
			}
			set
			{
				if (CanAutoLoad("PASSEXPDTTM")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.PASSEXPDTTM != value)
				{	
					_accessUserBaseData.SetDirty("PASSEXPDTTM");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("PASSEXPDTTM");
					}
					_accessUserBaseData.PASSEXPDTTM = NullDefault.DateTimeDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("PASSEXPDTTM");
					_accessUserBaseData.PASSEXPDTTM = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("PASSEXPDTTM", _accessUserBaseData.PASSEXPDTTM);
				}
					
			}
		}		
		/// <summary>
		/// Gets the collection ReportRunUserId of the AccessUser component. Relationship Name:  Welririx_Core.FK_REPORTR_ZACCUSR
		/// </summary>
		/// <value>
		/// Returns the IAdhocRunMonitorCollection interface.
		/// </value>
		public virtual Welririx.Core.Reporting.IAdhocRunMonitorCollection ReportRunUserId
		{
			get
			{
	IComponent aComponent;
	Result result = GetChild("Welririx.Core.Reporting.AdhocRunMonitorCollection", "ReportRunUserId", out aComponent);
	if(result[0].Code == Result.DEF_SUCCESS) 
	{
		((Core.Reporting.IAdhocRunMonitorCollectionBase)(Core.Reporting.IAdhocRunMonitorCollection)aComponent).User = _accessUserBaseData.USRKEY;
	}
	return (Welririx.Core.Reporting.IAdhocRunMonitorCollection)aComponent;
			}
		}		
		/// <summary>
		/// Gets the collection ReportUserId of the AccessUser component. Relationship Name:  Welririx_Core.FK_REPORT_ZACCUSR
		/// </summary>
		/// <value>
		/// Returns the IAdhocReportCollection interface.
		/// </value>
		public virtual Welririx.Core.Reporting.IAdhocReportCollection ReportUserId
		{
			get
			{
	IComponent aComponent;
	Result result = GetChild("Welririx.Core.Reporting.AdhocReportCollection", "ReportUserId", out aComponent);
	if(result[0].Code == Result.DEF_SUCCESS) 
	{
		((Core.Reporting.IAdhocReportCollectionBase)(Core.Reporting.IAdhocReportCollection)aComponent).User = _accessUserBaseData.USRKEY;
	}
	return (Welririx.Core.Reporting.IAdhocReportCollection)aComponent;
			}
		}		
		/// <summary>
		/// Gets and sets the RoleAdministrator value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is bool.
		/// </value>
		public virtual System.Boolean RoleAdministrator
		{
			get
			{
				if (CanAutoLoad("ROLEADMIN")) 
				{
					LoadByKey();
				}	
							
				return (_accessUserBaseData.ROLEADMIN == "Y");
			}
			set
			{
				if (CanAutoLoad("ROLEADMIN")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.ROLEADMIN != (value ? "Y" : "N") )
				{	
					_accessUserBaseData.SetDirty("ROLEADMIN");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("ROLEADMIN");
					}
					_accessUserBaseData.ROLEADMIN = "N";	
				}
				else
				{
					_accessUserBaseData.SetNotNull("ROLEADMIN");
					_accessUserBaseData.ROLEADMIN = value ? "Y" : "N";
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("ROLEADMIN", _accessUserBaseData.ROLEADMIN);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the UniquePassword value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is string.
		/// </value>
		public virtual System.String UniquePassword
		{
			get
			{
				if (CanAutoLoad("UNIQUEPWD")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.UNIQUEPWD;
			}
			set
			{
				if (CanAutoLoad("UNIQUEPWD")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.UNIQUEPWD != value)
				{	
					_accessUserBaseData.SetDirty("UNIQUEPWD");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("UNIQUEPWD");
					}
					_accessUserBaseData.UNIQUEPWD = NullDefault.StringDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("UNIQUEPWD");
					_accessUserBaseData.UNIQUEPWD = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("UNIQUEPWD", _accessUserBaseData.UNIQUEPWD);
				}
					
			}
		}		
		/// <summary>
		/// Gets and sets the UserKey value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is int.
		/// </value>
		public virtual System.Int32 UserKey
		{
			get
			{
				return _accessUserBaseData.USRKEY;
			}
			set
			{			
				bool propertyChanged = false;
				bool keyChanged = false;
				if (_accessUserBaseData.USRKEY != value)
				{
					_accessUserBaseData.SetDirty("USRKEY");
					keyChanged = true;
					IsValid = false;
					IsLoaded = false;
					propertyChanged = true;
				}	
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("USRKEY");
					}	
					_accessUserBaseData.USRKEY = NullDefault.IntDefault;
				}
				else
				{
					_accessUserBaseData.SetNotNull("USRKEY");	
					_accessUserBaseData.USRKEY = value;
				}
				
				if (propertyChanged)
				{
					NotifyParent();
				}
				if (keyChanged)
				{
					InternalOnPropertyChanged("USRKEY", _accessUserBaseData.USRKEY);
				}
				
			}
		}		
		/// <summary>
		/// Gets the collection UserLicenseFK2 of the AccessUser component. Relationship Name:  Welririx_Core.FK_ACCUSR_ACCUSR
		/// </summary>
		/// <value>
		/// Returns the IUserLicenseCollection interface.
		/// </value>
		public virtual Welririx.Core.License.IUserLicenseCollection UserLicenseFK2
		{
			get
			{
	IComponent aComponent;
	Result result = GetChild("Welririx.Core.License.UserLicenseCollection", "UserLicenseFK2", out aComponent);
	if(result[0].Code == 30) 
	{
		((Core.License.IUserLicenseCollectionBase)(Core.License.IUserLicenseCollection)aComponent).AccessUser = _accessUserBaseData.USRKEY;
	}
	return (Welririx.Core.License.IUserLicenseCollection)aComponent;
			}
		}		
		/// <summary>
		/// Gets the collection UserLogs of the AccessUser component. Relationship Name:  Core.AccessControl.UACCESS_ZACCUSR
		/// </summary>
		/// <value>
		/// Returns the IUserLogCollection interface.
		/// </value>
		public virtual IUserLogCollection UserLogs
		{
			get
			{
	IComponent aComponent;
	Result result = GetChild("Welririx.Core.AccessControl.UserLogCollection", "UserLogs", out aComponent);
	if(result[0].Code == Result.DEF_SUCCESS) 
	{
		((IUserLogCollectionBase)(IUserLogCollection)aComponent).User = _accessUserBaseData.USRKEY;
	}
	return (IUserLogCollection)aComponent;
			}
		}		
		/// <summary>
		/// Gets and sets the UserName value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is string.
		/// </value>
		public virtual System.String UserName
		{
			get
			{
				if (CanAutoLoad("USRNAME")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.USRNAME;
			}
			set
			{
				if (CanAutoLoad("USRNAME")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.USRNAME != value)
				{
					_accessUserBaseData.SetDirty("USRNAME");
					propertyChanged = true;
					IsValid = false;
					if(IsEmptyValue(value))
					{
						UserKey = NullDefault.IntDefault;
					}
				}	
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("USRNAME");
					}	
					_accessUserBaseData.USRNAME = NullDefault.StringDefault;
				}
				else
				{
					_accessUserBaseData.SetNotNull("USRNAME");	
					_accessUserBaseData.USRNAME = value;
				}
				
				if (propertyChanged)
				{
					InternalOnPropertyChanged("USRNAME", _accessUserBaseData.USRNAME);
				}
				
			}
		}		
		/// <summary>
		/// Gets and sets the WindowsName value of the AccessUser component.
		/// </summary>
		/// <value>
		/// This type is string.
		/// </value>
		public virtual System.String WindowsName
		{
			get
			{
				if (CanAutoLoad("NTUSRNAME")) 
				{
					LoadByKey();
				}	
							
				return _accessUserBaseData.NTUSRNAME;
			}
			set
			{
				if (CanAutoLoad("NTUSRNAME")) 
				{
					LoadByKey();
				}			
				bool propertyChanged = false;
				if (_accessUserBaseData.NTUSRNAME != value)
				{	
					_accessUserBaseData.SetDirty("NTUSRNAME");
					propertyChanged = true;
				}
				
				if (IsEmptyValue(value))
				{
					{
						_accessUserBaseData.SetNull("NTUSRNAME");
					}
					_accessUserBaseData.NTUSRNAME = NullDefault.StringDefault;	
				}
				else
				{
					_accessUserBaseData.SetNotNull("NTUSRNAME");
					_accessUserBaseData.NTUSRNAME = value;
				}
				if (propertyChanged)
				{
					InternalOnPropertyChanged("NTUSRNAME", _accessUserBaseData.NTUSRNAME);
				}
					
			}
		}		

#endregion // Properties


#region Methods

		#region Public Methods
		/// <summary>
		///	Required
		/// </summary>
		/// <returns>Result</returns>
		protected override Result CheckAllRequired()
		{
			Result result = Result.Success;
			result = base.CheckAllRequired();
				
				if (IsNull("USRKEY") && ComponentStatus != ComponentProcessStatus.Adding)
				{
					result = result.Add(new Result(1177001L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[]{"UserKey", "AccessUser"})));
				}
				if (IsNull("USRNAME"))
				{
					result = result.Add(new Result(1177002L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[]{"UserName", "AccessUser"})));
				}
			return result;
		}

		/// <summary>
		///	Required
		/// </summary>
		/// <returns>Result</returns>
		protected override Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result elementResult = Result.Success;
			result = base.CheckChildrenInDatabase();
				
				// FK to Employee
				if (this.Employee != null)
				{			
					elementResult = this.Employee.CheckInDatabase();		
					if (!elementResult.IsSuccess)
					{
						// moniker is not valid
						result = result.Add(new Result(1177000L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"Employee"})));
						result = result.Add(elementResult);
					}
					else if (IsDirty("EMPID") && ! this.Employee.IsEffective && this.Employee.IsLoaded)
					{
						// moniker is not effective
						result = result.Add(new Result(2029L, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[]{"Employee"})));
					}
					else
					{
						// force a load, if necessary
						this.Employee = this.Employee;
					}
				}
			return result;
		}
        /// <summary>
        /// Gets the property name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Object value</returns>
        public override object GetDataValue(string name)
        {           
            object value = null;
            switch(name.ToUpper())
            {							
				case "ADDBY":
				case "ADDDTTM":
				case "AUTHCODE":
				case "DATAGRP":
				case "EMPID":
				case "EXPDAYS":
				case "ISREPORTAUTHOR":
				case "LOGINATTEMPTS":
				case "MODBY":
				case "MODDTTM":
				case "NTUSRNAME":
				case "PASSEXPDTTM":
				case "ROLEADMIN":
				case "UNIQUEPWD":
				case "USRKEY":
				case "USRNAME":
					switch(name.ToUpper())
					{
						case "ADDBY":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.ADDBY;
							break;
						case "ADDDTTM":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.ADDDTTM;
							break;
						case "AUTHCODE":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.AUTHCODE;
							break;
						case "DATAGRP":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.DATAGRP;
							break;
						case "EMPID":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.EMPID;
							break;
						case "EXPDAYS":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.EXPDAYS;
							break;
						case "ISREPORTAUTHOR":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.ISREPORTAUTHOR;
							break;
						case "LOGINATTEMPTS":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.LOGINATTEMPTS;
							break;
						case "MODBY":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.MODBY;
							break;
						case "MODDTTM":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.MODDTTM;
							break;
						case "NTUSRNAME":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.NTUSRNAME;
							break;
						case "PASSEXPDTTM":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.PASSEXPDTTM;
							break;
						case "ROLEADMIN":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.ROLEADMIN;
							break;
						case "UNIQUEPWD":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.UNIQUEPWD;
							break;
						case "USRKEY":
							value = _accessUserBaseData.USRKEY;
							break;
						case "USRNAME":
							if (CanAutoLoad(name)) 
							{
							    LoadByKey();
							}
							value = _accessUserBaseData.USRNAME;
							break;
					}
                    break;
                default:
                    value = base.GetDataValue(name);
                    break;
            }
            return value;
        }

	/// <summary>
	/// Retrieves all relationships (foreign keys) defined for the
	/// component in the database.  Internal Use Only.
	/// </summary>
	public static Result GetFKRelationships(ref RelationPool oFKRelationships) 
	{
		Result result = Result.Success;


		if (! oFKRelationships.ContainsKey("FK_ZACCUSR_EMPID1"))
		{
			CRelation relation = new CRelation();
			relation.Name = "FK_ZACCUSR_EMPID";
			relation.FromProdFamAndTable = "Core.AccessControl.ZACCUSR";
			relation.FromKey = "EMPID";
			relation.ToProdFamAndTable = "Resources.EMPLOYEE";
			relation.ToKey = "EMPID";
			relation.CommonID = "Users";
			oFKRelationships.Add("FK_ZACCUSR_EMPID1", relation);
		}

		return result;
	}

	/// <summary>
	/// Retrieves the SchemaTable via method the call.
	/// </summary>
	/// <param name="oTable">oTable</param>
	public static Result GetSchemaTable( out SchemaTable oTable ) 
	{
		Result result = Result.Success;

		// Enter a critical section to ensure that all callers
		// get back the same schema table object.
		if (m_SchemaTable == null)
		{
		  // Must lock other readers and writers out
		  // because setting static and shared variables
		  // is not guarenteed atomic according to the
		  // MS documentation.
		  lock(m_SchemaTableSync)
		  {
		    // It is possible (although in this case, 
		    // highly unlikely) that multiple threads
		    // will be waiting at the lock start point, so
		    // the thread owning the lock will create a 
		    // table, but before it releases the lock, the
		    // other threads will "think" the table has not
		    // been created, because it could have been created
		    // after they were already past this statement,
		    // so we have to immediately reask the question
		    // once we obtain the lock.
		    if (m_SchemaTable == null)
		    {
		      oTable = new SchemaTable();

        
		      oTable.Name = "ZACCUSR";
		      oTable.Owner = "Core_AccessControl";
		      oTable.CommonID = "AccessUser";
			  oTable.ProductFamily = "Core.AccessControl";
		      oTable.HasNullRec = true;
		      oTable.Moniker = "Welririx.Core.AccessControl.AccessUser";
		      oTable.TableType = TableType.UserDefined; // type T = user defined / S = system / V = view.

		      SchemaColumn oSchemaColumn;

		      // Column: ADDBY
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "ADDBY";
		      oSchemaColumn.CommonID = "AddedBy";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 30;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "ADDBY", oSchemaColumn );

		      // Column: ADDDTTM
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "ADDDTTM";
		      oSchemaColumn.CommonID = "AddedDateTime";
		      oSchemaColumn.DataType = "T";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 0;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "GETDATE()";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "ADDDTTM", oSchemaColumn );

		      // Column: AUTHCODE
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "AUTHCODE";
		      oSchemaColumn.CommonID = "AuthorizationCode";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 50;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "AUTHCODE", oSchemaColumn );

		      // Column: DATAGRP
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "DATAGRP";
		      oSchemaColumn.CommonID = "DataGroup";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 10;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "DATAGRP", oSchemaColumn );

		      // Column: EMPID
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "EMPID";
		      oSchemaColumn.CommonID = "Employee";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 12;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = " ";
				  oSchemaColumn.HasCheckConstraint = false;
				  oSchemaColumn.FKey = "Resources.EMPLOYEE";
				  oSchemaColumn.FKeyAsCommonID = "Resources.Employee";
				  oSchemaColumn.FKeyColName = "EMPID";
		      oTable.Columns.Add( "EMPID", oSchemaColumn );

		      // Column: EXPDAYS
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "EXPDAYS";
		      oSchemaColumn.CommonID = "ExpiredDays";
		      oSchemaColumn.DataType = "I";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = (System.Int16)0;
			  oSchemaColumn.UseSearchOrder = (System.Int16) 0;
			  oSchemaColumn.ShowSearchOrder = (System.Int16) 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "EXPDAYS", oSchemaColumn );

		      // Column: ISREPORTAUTHOR
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "ISREPORTAUTHOR";
		      oSchemaColumn.CommonID = "IsReportAuthor";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 1;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "N";
				  oSchemaColumn.HasCheckConstraint = true;
		      oTable.Columns.Add( "ISREPORTAUTHOR", oSchemaColumn );

		      // Column: MODBY
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "MODBY";
		      oSchemaColumn.CommonID = "LastModifiedBy";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 30;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "MODBY", oSchemaColumn );

		      // Column: MODDTTM
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "MODDTTM";
		      oSchemaColumn.CommonID = "LastModifiedDateTime";
		      oSchemaColumn.DataType = "T";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 0;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "MODDTTM", oSchemaColumn );

		      // Column: LOGINATTEMPTS
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "LOGINATTEMPTS";
		      oSchemaColumn.CommonID = "LoginAttempts";
		      oSchemaColumn.DataType = "I";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 0;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "LOGINATTEMPTS", oSchemaColumn );

		      // Column: PASSEXPDTTM
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "PASSEXPDTTM";
		      oSchemaColumn.CommonID = "PasswordExpireDate";
		      oSchemaColumn.DataType = "T";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = (System.Int16)0;
			  oSchemaColumn.UseSearchOrder = (System.Int16) 0;
			  oSchemaColumn.ShowSearchOrder = (System.Int16) 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "PASSEXPDTTM", oSchemaColumn );

		      // Column: ROLEADMIN
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "ROLEADMIN";
		      oSchemaColumn.CommonID = "RoleAdministrator";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 1;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "N";
				  oSchemaColumn.HasCheckConstraint = true;
		      oTable.Columns.Add( "ROLEADMIN", oSchemaColumn );

		      // Column: UNIQUEPWD
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "UNIQUEPWD";
		      oSchemaColumn.CommonID = "UniquePassword";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 1;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "UNIQUEPWD", oSchemaColumn );

		      // Column: USRKEY
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "USRKEY";
		      oSchemaColumn.CommonID = "UserKey";
		      oSchemaColumn.DataType = "I";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 0;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oSchemaColumn.Key = "PRIMARY";
		      oSchemaColumn.RefTable = "ZEQ_ZACCUSR";
				  oTable.PrimaryKeyColl.Add( "USRKEY" );
		      oTable.Columns.Add( "USRKEY", oSchemaColumn );

		      // Column: USRNAME
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "USRNAME";
		      oSchemaColumn.CommonID = "UserName";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 20;
			  oSchemaColumn.UseSearchOrder = 1;
			  oSchemaColumn.ShowSearchOrder = 1;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oSchemaColumn.Key = "UNIQUE";
				  oTable.UniqueConstraintColl.Add( "UserName" );
		      oTable.Columns.Add( "USRNAME", oSchemaColumn );

		      // Column: NTUSRNAME
		      oSchemaColumn = new SchemaColumn();
		      oSchemaColumn.Name = "NTUSRNAME";
		      oSchemaColumn.CommonID = "WindowsName";
		      oSchemaColumn.DataType = "V";
		      oSchemaColumn.ParentObject = oTable;
			  oSchemaColumn.Length = 50;
			  oSchemaColumn.UseSearchOrder = 0;
			  oSchemaColumn.ShowSearchOrder = 0;
		      oSchemaColumn.DefaultValue = "";
				  oSchemaColumn.HasCheckConstraint = false;
		      oTable.Columns.Add( "NTUSRNAME", oSchemaColumn );

		      m_SchemaTable = oTable;
		    }
		   }
		}

		oTable = m_SchemaTable;

		return result;
	}

	/// <summary>
	///	Internal use only.
	/// </summary>
	/// <param name="sFKCommonID">The s FK common ID.</param>
	/// <returns>the name of the table with the foreign key</returns>
	public static string GetTableNameOfChildCollection(string sFKCommonID)
	{
		if (sFKCommonID.CompareTo("ReportUserId") == 0)
		{
			return "Core.Reporting.AdhocReport";
		}
		else if (sFKCommonID.CompareTo("ReportRunUserId") == 0)
		{
			return "Core.Reporting.AdhocRunMonitor";
		}
		else if (sFKCommonID.CompareTo("AuditUsers") == 0)
		{
			return "Core.License.Audit.User";
		}
		else if (sFKCommonID.CompareTo("UserLicenseFK2") == 0)
		{
			return "Core.License.UserLicense";
		}
		else if (sFKCommonID.CompareTo("UserLogs") == 0)
		{
			return "Core.AccessControl.UserLog";
		}
		else
			return null;
	}
	/// <summary>
	/// gets (up to) parameterless schema tables for this class and its parent class, then appends parent class columns 
	/// (excepting identity&key columns and foreign relation columns) to this class' table so that all columns of all 
	/// tables are immediately accessible via normal indexing and enumeration of this class' schema table.
	/// </summary>
	protected override Result GetTheSchemaTable(out SchemaTable oTable)
	{
		Result result = Result.Success;
		oTable = null;
		result = GetSchemaTable(out oTable);
		if (result.IsSuccess)
		{
			result = AppendParentClassColumnsToSchema(ref oTable);
		}
		return result;
	}


        /// <summary>
        /// Sets the property name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Result</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result result = Result.Success;
            switch(name.ToUpper())
            {
				case "ADDBY":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.ADDBY)
						{
							_accessUserBaseData.SetDirty("ADDBY");
							_accessUserBaseData.ADDBY = (string) value;
							InternalOnPropertyChanged("ADDBY", _accessUserBaseData.ADDBY);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("ADDBY");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != _accessUserBaseData.ADDDTTM)
						{
							_accessUserBaseData.SetDirty("ADDDTTM");
							_accessUserBaseData.ADDDTTM = (DateTime) value;
							InternalOnPropertyChanged("ADDDTTM", _accessUserBaseData.ADDDTTM);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("ADDDTTM");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "AUTHCODE":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.AUTHCODE)
						{
							_accessUserBaseData.SetDirty("AUTHCODE");
							_accessUserBaseData.AUTHCODE = (string) value;
							InternalOnPropertyChanged("AUTHCODE", _accessUserBaseData.AUTHCODE);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("AUTHCODE");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("AUTHCODE");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "DATAGRP":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.DATAGRP)
						{
							_accessUserBaseData.SetDirty("DATAGRP");
							_accessUserBaseData.DATAGRP = (string) value;
							InternalOnPropertyChanged("DATAGRP", _accessUserBaseData.DATAGRP);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("DATAGRP");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("DATAGRP");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "EMPID":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.EMPID)
						{
							_accessUserBaseData.SetDirty("EMPID");
							_accessUserBaseData.EMPID = (string) value;
							InternalOnPropertyChanged("EMPID", _accessUserBaseData.EMPID);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("EMPID");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("EMPID");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "EXPDAYS":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.Int32)
					{
						if ((System.Int32)value != _accessUserBaseData.EXPDAYS)
						{
							_accessUserBaseData.SetDirty("EXPDAYS");
							_accessUserBaseData.EXPDAYS = (int) value;
							InternalOnPropertyChanged("EXPDAYS", _accessUserBaseData.EXPDAYS);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("EXPDAYS");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("EXPDAYS");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "ISREPORTAUTHOR":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.ISREPORTAUTHOR)
						{
							_accessUserBaseData.SetDirty("ISREPORTAUTHOR");
							_accessUserBaseData.ISREPORTAUTHOR = (string) value;
							InternalOnPropertyChanged("ISREPORTAUTHOR", _accessUserBaseData.ISREPORTAUTHOR);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("ISREPORTAUTHOR");
							}
						}	
						else
						{

							_accessUserBaseData.SetNotNull("ISREPORTAUTHOR");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "LOGINATTEMPTS":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.Int32)
					{
						if ((System.Int32)value != _accessUserBaseData.LOGINATTEMPTS)
						{
							_accessUserBaseData.SetDirty("LOGINATTEMPTS");
							_accessUserBaseData.LOGINATTEMPTS = (int) value;
							InternalOnPropertyChanged("LOGINATTEMPTS", _accessUserBaseData.LOGINATTEMPTS);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("LOGINATTEMPTS");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("LOGINATTEMPTS");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "MODBY":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.MODBY)
						{
							_accessUserBaseData.SetDirty("MODBY");
							_accessUserBaseData.MODBY = (string) value;
							InternalOnPropertyChanged("MODBY", _accessUserBaseData.MODBY);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("MODBY");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != _accessUserBaseData.MODDTTM)
						{
							_accessUserBaseData.SetDirty("MODDTTM");
							_accessUserBaseData.MODDTTM = (DateTime) value;
							InternalOnPropertyChanged("MODDTTM", _accessUserBaseData.MODDTTM);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("MODDTTM");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "NTUSRNAME":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.NTUSRNAME)
						{
							_accessUserBaseData.SetDirty("NTUSRNAME");
							_accessUserBaseData.NTUSRNAME = (string) value;
							InternalOnPropertyChanged("NTUSRNAME", _accessUserBaseData.NTUSRNAME);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("NTUSRNAME");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("NTUSRNAME");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "PASSEXPDTTM":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != _accessUserBaseData.PASSEXPDTTM)
						{
							_accessUserBaseData.SetDirty("PASSEXPDTTM");
							_accessUserBaseData.PASSEXPDTTM = (DateTime) value;
							InternalOnPropertyChanged("PASSEXPDTTM", _accessUserBaseData.PASSEXPDTTM);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("PASSEXPDTTM");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("PASSEXPDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "ROLEADMIN":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.ROLEADMIN)
						{
							_accessUserBaseData.SetDirty("ROLEADMIN");
							_accessUserBaseData.ROLEADMIN = (string) value;
							InternalOnPropertyChanged("ROLEADMIN", _accessUserBaseData.ROLEADMIN);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("ROLEADMIN");
							}
						}	
						else
						{

							_accessUserBaseData.SetNotNull("ROLEADMIN");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "UNIQUEPWD":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.UNIQUEPWD)
						{
							_accessUserBaseData.SetDirty("UNIQUEPWD");
							_accessUserBaseData.UNIQUEPWD = (string) value;
							InternalOnPropertyChanged("UNIQUEPWD", _accessUserBaseData.UNIQUEPWD);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("UNIQUEPWD");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("UNIQUEPWD");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "USRKEY":
					if (value is System.Int32)
					{
						if ((System.Int32)value != _accessUserBaseData.USRKEY)
						{
							_accessUserBaseData.SetDirty("USRKEY");
							IsValid = false;
							IsLoaded = false;
							_accessUserBaseData.USRKEY = (int) value;
							NotifyParent();
							InternalOnPropertyChanged("USRKEY", _accessUserBaseData.USRKEY);
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("USRKEY");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("USRKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "USRNAME":
					if (CanAutoLoad(name)) 
					{
					    LoadByKey();
					}
					if (value is System.String)
					{
						if ((System.String)value != _accessUserBaseData.USRNAME)
						{
							_accessUserBaseData.SetDirty("USRNAME");
							IsValid = false;
							_accessUserBaseData.USRNAME = (string) value;
							InternalOnPropertyChanged("USRNAME", _accessUserBaseData.USRNAME);
							if (IsEmptyValue(value))
							{
								SetDataValue("USRKEY", NullDefault.IntDefault);
							}
						}	
						
						if (IsEmptyValue(value))
						{
							{
								_accessUserBaseData.SetNull("USRNAME");
							}
						}	
						else
						{
							_accessUserBaseData.SetNotNull("USRNAME");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
					}
					break;
                default:
                    result = base.SetDataValue(name, value);
                    break;
            }
            return result;
        }

	/// <summary>
	/// Sets the default values for this AccessUser as defined in the database.
	/// </summary>
	public override  void SetDefaultValues() 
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
		#endregion // Public Methods

#endregion //Methods

		#region Variables
		/// <summary>
		/// The cached SchemaTable shared by all instances.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		/// <summary>
		/// Synchronization object for the SchemaTable
		/// </summary>
		private static object m_SchemaTableSync = new object();


#endregion //Variables

		#region SystemLicense

		/// <summary>
		/// System license required to load this object, returns empty string
		/// if no license is required.
		/// </summary>
		public override String SystemLicense
		{
			get
			{
				return "";
			}

		}
		#endregion


		#region UnderlyingDataStore

		/// <summary>
		/// The underlying Database component value container.
		/// </summary>
		/// <value>
		/// Returns the Database interface.
		/// </value>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal_Use_Only)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _accessUserBaseData;
			}

		}
		#endregion

        #region Nested type: AccessUserBaseData
		/// <summary>
		/// This wraps the core component data container to form classes which are 
		/// easy to maintain and effecient, but as easy to use as a structure.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class AccessUserBaseData : ComponentData<AccessUserBaseData>
		{
            public AccessUserBaseData()
				: base(16)
			{
            }
            /// <summary>
            /// Gets the index of the column.
            /// </summary>
            /// <param name="name">The name of the column.</param>
            /// <returns>Index of the column, -1 if the column does not exist.</returns>
            public override int GetColumnIndex(string name)
            {
                int iColIndex = -1;
                switch (name.ToUpper())
				{
                      	case "ADDBY":
							iColIndex = 0;
							break;
                      	case "ADDDTTM":
							iColIndex = 1;
							break;
                      	case "AUTHCODE":
							iColIndex = 2;
							break;
                      	case "DATAGRP":
							iColIndex = 3;
							break;
                      	case "EMPID":
							iColIndex = 4;
							break;
                      	case "EXPDAYS":
							iColIndex = 5;
							break;
                      	case "ISREPORTAUTHOR":
							iColIndex = 6;
							break;
                      	case "LOGINATTEMPTS":
							iColIndex = 7;
							break;
                      	case "MODBY":
							iColIndex = 8;
							break;
                      	case "MODDTTM":
							iColIndex = 9;
							break;
                      	case "NTUSRNAME":
							iColIndex = 10;
							break;
                      	case "PASSEXPDTTM":
							iColIndex = 11;
							break;
                      	case "ROLEADMIN":
							iColIndex = 12;
							break;
                      	case "UNIQUEPWD":
							iColIndex = 13;
							break;
                      	case "USRKEY":
							iColIndex = 14;
							break;
                      	case "USRNAME":
							iColIndex = 15;
							break;
				}
                return iColIndex;
            }
            public string ADDBY;
            public DateTime ADDDTTM;
            public string AUTHCODE;
            public string DATAGRP;
            public string EMPID;
            public int EXPDAYS;
            public string ISREPORTAUTHOR;
            public int LOGINATTEMPTS;
            public string MODBY;
            public DateTime MODDTTM;
            public string NTUSRNAME;
            public DateTime PASSEXPDTTM;
            public string ROLEADMIN;
            public string UNIQUEPWD;
            public int USRKEY;
            public string USRNAME;

			/// <summary>
			/// Deep copies one class to another.
			/// </summary>
			/// <param name="from">The object to be deep copied.</param>
			/// <param name="to">The object to be copied to.</param>
			protected override void Copy(AccessUserBaseData from, AccessUserBaseData to)
			{
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.AUTHCODE = from.AUTHCODE;
                to.DATAGRP = from.DATAGRP;
                to.EMPID = from.EMPID;
                to.EXPDAYS = from.EXPDAYS;
                to.ISREPORTAUTHOR = from.ISREPORTAUTHOR;
                to.LOGINATTEMPTS = from.LOGINATTEMPTS;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.NTUSRNAME = from.NTUSRNAME;
                to.PASSEXPDTTM = from.PASSEXPDTTM;
                to.ROLEADMIN = from.ROLEADMIN;
                to.UNIQUEPWD = from.UNIQUEPWD;
                to.USRKEY = from.USRKEY;
                to.USRNAME = from.USRNAME;
            }
		}
        #endregion // Nested type: AccessUserBaseData
	}
}
