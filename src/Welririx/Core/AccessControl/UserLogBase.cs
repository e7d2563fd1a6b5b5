using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Result = Welririx.Core.Result;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// User Log class definition file
	/// </summary>
	[GeneratedCode( "Sample Tools - Code Generator Rev 8.4.0.0", "8.4.0.0")]
	abstract public class UserLogBase : Component, IUserLogBase
	{
		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();

		private UserLogBase.UserLogBaseData _userLogBaseData = new UserLogBase.UserLogBaseData();

		[GeneratedCode( "Sample Tools - Code Generator Rev 8.4.0.0", "8.4.0.0")]
		public class UserLogBaseData: ComponentData<UserLogBaseData>
		{
			public UserLogBaseData() : base(8) 
			{
			}

			override public int GetColumnIndex( string name )
			{
				int iIndex = -1;
				switch ( name.ToUpper() )
				{
					case "ADDBY":
						iIndex = 0;
						break;
					case "ADDDTTM":
						iIndex = 1;
						break;
					case "AUTHCODE":
						iIndex = 2;
						break;
					case "MODBY":
						iIndex = 3;
						break;
					case "MODDTTM":
						iIndex = 4;
						break;
					case "USERLOGKEY":
						iIndex = 5;
						break;
					case "USGDTTM":
						iIndex = 6;
						break;
					case "USRKEY":
						iIndex = 7;
						break;
				}

				return iIndex;
			}

			override protected void Copy( UserLogBaseData from, UserLogBaseData to )
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.AUTHCODE = from.AUTHCODE;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.USERLOGKEY = from.USERLOGKEY;
				to.USGDTTM = from.USGDTTM;
				to.USRKEY = from.USRKEY;
			}

			/// <summary>
			/// Added By Name
			/// </summary>
			public string ADDBY;
			/// <summary>
			/// Added date and time
			/// </summary>
			public System.DateTime ADDDTTM;
			/// <summary>
			/// Authorization Code
			/// </summary>
			public string AUTHCODE;
			/// <summary>
			/// Last Modified By Name
			/// </summary>
			public string MODBY;
			/// <summary>
			/// Last modified date and time
			/// </summary>
			public System.DateTime MODDTTM;
			/// <summary>
			/// User Log Key
			/// </summary>
			public int USERLOGKEY;
			/// <summary>
			/// User Log Date and Time
			/// </summary>
			public System.DateTime USGDTTM;
			/// <summary>
			/// User Key
			/// </summary>
			public int USRKEY;
		} // end public class UserLogBaseData

		// Default constructor
		public UserLogBase() 
		{
			m_sTableName = "ZUSRLOG";
			KeyColumns.Add(new DBRef(m_sTableName, "USERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("USRKEY","USRKEY","ZACCUSR"));

			SetDefaultValues();
		}

		// Deserialization constructor
		public UserLogBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			m_sTableName = "ZUSRLOG";
			KeyColumns.Add(new DBRef(m_sTableName, "USERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("USRKEY","USRKEY","ZACCUSR"));

			SetDefaultValues();
		}


		#region Table Properties

		#region AuthorizationCode

		/// <summary>
		/// Authorization Code
		/// </summary>
		public virtual string AuthorizationCode
		{
			get
			{
				if (CanAutoLoad("AUTHCODE")) LoadByKey();

				return _userLogBaseData.AUTHCODE;
			}
			set
			{
				if (CanAutoLoad("AUTHCODE")) LoadByKey();

				bool bFireChangedEvent = false;

				if (_userLogBaseData.AUTHCODE != value)
				{
					_userLogBaseData.SetDirty("AUTHCODE");
					bFireChangedEvent = true;
				}

				if ( IsEmptyValue( value ) )
				{
					_userLogBaseData.SetNull("AUTHCODE");
					_userLogBaseData.AUTHCODE = NullDefault.StringDefault;
				}
				else
				{
					_userLogBaseData.SetNotNull("AUTHCODE");
					_userLogBaseData.AUTHCODE = value;
				}

				if (bFireChangedEvent)
					InternalOnPropertyChanged("AUTHCODE", _userLogBaseData.AUTHCODE);
			}
		}

		#endregion

		#region EffectiveDate

		/// <summary>
		/// User Log Date and Time
		/// </summary>
		public virtual System.DateTime EffectiveDate
		{
			get
			{
				if (CanAutoLoad("USGDTTM")) LoadByKey();

				return _userLogBaseData.USGDTTM;
			}
			set
			{
				if (CanAutoLoad("USGDTTM")) LoadByKey();

				bool bFireChangedEvent = false;

				if (_userLogBaseData.USGDTTM != value)
				{
					_userLogBaseData.SetDirty("USGDTTM");
					bFireChangedEvent = true;
				}

				if ( IsEmptyValue( value ) )
				{
					_userLogBaseData.SetNull("USGDTTM");
					_userLogBaseData.USGDTTM = NullDefault.DateTimeDefault;
				}
				else
				{
					_userLogBaseData.SetNotNull("USGDTTM");
					_userLogBaseData.USGDTTM = value;
				}

				if (bFireChangedEvent)
					InternalOnPropertyChanged("USGDTTM", _userLogBaseData.USGDTTM);
			}
		}

		#endregion

		#region User

		/// <summary>
		/// User
		/// </summary>
		/// <remarks>
		/// Key Name of child: AccessUser.; Child <br/>
		/// References to child Key columns: User.UserKey to AccessUser.UserKey.; Child Key columns 
		/// </remarks>
		virtual public IAccessUser User
		{
			get
			{
				if (CanAutoLoad("USRKEY")) LoadByKey();

				Result result = null;
				IComponent maybeNullComponent = null;

				if (_userLogBaseData.USRKEY == NullDefault.IntDefault)
				{
					_userLogBaseData.USRKEY = 1;
					_userLogBaseData.SetNotNull("USRKEY"); 
				}	// end if (_userLogBaseData.USRKEY == NullDefault.IntDefault)

				// If the child is in memory, then nothing going to happen here.
				// If the child is not in memory (on the null side or disconnected side)
				// I need to get it and build the left-side variable.
				result = GetChild("Welririx.Core.AccessControl.AccessUser", "User", ref maybeNullComponent, true);
				if (result[0].Code == Result.DEF_SUCCESS)	// Child not in memory.
				{
					//Set the right-side Component identifier variable to match the old data.
					((IAccessUserBase)(IAccessUser)maybeNullComponent).UserKey = _userLogBaseData.USRKEY;
				}
				else if (maybeNullComponent != null)
				{
					//Set the left-side Component identifier variable to match the child's data.
					_userLogBaseData.USRKEY = ((IAccessUserBase)(IAccessUser)maybeNullComponent).UserKey;
					InternalOnPropertyChanged("USRKEY", _userLogBaseData.USRKEY);
				}
				
				return (IAccessUser)maybeNullComponent;
			}
			set
			{
				if (CanAutoLoad("USRKEY")) LoadByKey();
				
				bool bFireChangedEvent = false;

				if ((value == null && _userLogBaseData.USRKEY != NullDefault.IntDefault) || 
					 (value != null && _userLogBaseData.USRKEY != ((IAccessUserBase)value).UserKey))
				{
					_userLogBaseData.SetDirty("USRKEY");
					bFireChangedEvent = true;
				}

				if ( (value == null ) || ( ((IAccessUserBase)value).UserKey == 0) )
				{
					RemoveChild("Welririx.Core.AccessControl.AccessUser", "User");
					_userLogBaseData.USRKEY = 1;
				}
				else
				{
					// Update the child collection. (puts the child in the IN list.)
					SetChild("Welririx.Core.AccessControl.AccessUser", "User", value);
					// Update the left-side Component identifier variables to match the newly connected child.
					_userLogBaseData.USRKEY = ((IAccessUserBase)value).UserKey;
				}
						
				_userLogBaseData.SetNotNull("USRKEY"); 

				if (bFireChangedEvent)
					InternalOnPropertyChanged("USRKEY", _userLogBaseData.USRKEY);
			}
		}

		#endregion

		#region UserLogKey

		/// <summary>
		/// User Log Key
		/// </summary>
		virtual public int UserLogKey
		{
			get
			{
				return _userLogBaseData.USERLOGKEY;
			}
			set
			{
				bool bFireChangedEvent = false;
				bool bIsComponentPropChange = false;

				if (_userLogBaseData.USERLOGKEY != value)
				{
					_userLogBaseData.SetDirty("USERLOGKEY");
					bIsComponentPropChange = true;

					IsValid = false;
					IsLoaded = false;
	
					bFireChangedEvent = true;
				}

				if ( IsEmptyValue( value ) )
				{
					_userLogBaseData.SetNull("USERLOGKEY");
					_userLogBaseData.USERLOGKEY = NullDefault.IntDefault;
				}
				else
				{
					_userLogBaseData.SetNotNull("USERLOGKEY");
					_userLogBaseData.USERLOGKEY = value;
				}
				if (bFireChangedEvent) NotifyParent();
				
				if (bIsComponentPropChange)
					InternalOnPropertyChanged("USERLOGKEY", _userLogBaseData.USERLOGKEY);
			}
		}

		#endregion

		#endregion


		#region Virtual properties

		//
		// This property returns if whether the record is 
		// active or not
		//
		public override bool IsEffective
		{
			get
			{
				if (EffectiveDate != NullDefault.DateTimeDefault)
					return EffectiveDate.Date <= DateTime.Now.Date;
				else
					return true;
			}
		}


		//
		// This property returns the pseudo-license
		// key for this component.
		// For Base classes, it will always return the
		// empty string.
		//
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _userLogBaseData;
			}
		}

		#endregion


		#region Virtual Functions


		protected override Result CheckAllRequired()
		{
			Result result = Result.Success;
			Result resultOfChildrenRequiredTests = Result.Success;

			result = base.CheckAllRequired();


			if (User != null)
			{
				resultOfChildrenRequiredTests = User.CheckRequiredIDs();
			}
			if (User == null || User.IsNullRec || IsNull("USRKEY") || !resultOfChildrenRequiredTests.IsSuccess)
			{
				result = result.Add(resultOfChildrenRequiredTests);
				result = result.Add(new Result(2563001, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] { "User", "UserLog" })));
			}

			if (IsNull("USERLOGKEY") && ComponentStatus != ComponentProcessStatus.Add)	// KeyCol for new auto-sequenced component does not require a value
			{
				result = result.Add(new Result(2563000, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] { "UserLogKey", "UserLog" })));
			}

			return result;

		}	// end protected override Result CheckAllRequired()


		protected override Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result resChild;

			// First, check the base class children (including the ParentClass)
			result = base.CheckChildrenInDatabase();

			if (User != null)
			{
				resChild = User.CheckInDatabase();
				if (!resChild.IsSuccess)
				{
					result = result.Add(new Result(2563002, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"User"})));
					result = result.Add(resChild);
				}
				else if (IsDirty("USRKEY") && !User.IsEffective && ((IReadOnlyComponent)User).IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[]{"User"})));
				}
				else
				{
					User = User;
				}
			}

			return result;
		}


		//
		// Returns a component's data value by column name, so that
		// callers can access it without knowing the type of the component.
		//
		public override object GetDataValue(string name)
		{
			object val = null;

			switch ( name.ToUpper() )
			{
				case "ADDBY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.ADDDTTM;
					break;
				case "AUTHCODE":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.AUTHCODE;
					break;
				case "MODBY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.MODBY;
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.MODDTTM;
					break;
				case "USERLOGKEY":
					val = _userLogBaseData.USERLOGKEY;
					break;
				case "USGDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.USGDTTM;
					break;
				case "USRKEY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _userLogBaseData.USRKEY;
					break;
				default:
					val = base.GetDataValue(name);
					break;
			}

			return val;
		}


		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result result = Result.Success;

			if (!oFKRelationships.ContainsKey("FK_ZUSRLOG_USRKEY1"))
			{
				CRelation FK_ZUSRLOG_USRKEY = new Welririx.Core.Data.CRelation();
				FK_ZUSRLOG_USRKEY.Name = "FK_ZUSRLOG_USRKEY";
				FK_ZUSRLOG_USRKEY.FromProdFamAndTable = "Core.AccessControl.ZUSRLOG";
				FK_ZUSRLOG_USRKEY.FromKey = "USRKEY";
				FK_ZUSRLOG_USRKEY.ToProdFamAndTable = "Core.AccessControl.ZACCUSR";
				FK_ZUSRLOG_USRKEY.ToKey = "USRKEY";
				FK_ZUSRLOG_USRKEY.CommonID = "UserLogs";


				oFKRelationships.Add("FK_ZUSRLOG_USRKEY1", FK_ZUSRLOG_USRKEY);
			}

			return result;
		}

#region GetSchemaTable and Support Functions

		//
		// This function returns the schema table for this database
		// object, which is used to instantiate
		// a query or an empty object.
		//
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null) 
					{
						//
						// CREATE AN EMPTY SCHEMA TABLE
						//
						oTable = new SchemaTable();

						//
						// SET UP THE HEADER AREA OF THE SCHEMA
						//
						oTable.Name = "ZUSRLOG";
						oTable.Owner = "Core_AccessControl";
						oTable.CommonID = "UserLog";
						oTable.ProductFamily = "Core.AccessControl";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.AccessControl.UserLog";
						oTable.TableType = TableType.Data;	
						

					//
					// SET UP THE FIELDS (COLUMNS) AREA OF THE SCHEMA
					//
					SchemaColumn cADDBY_Col;
					cADDBY_Col = new SchemaColumn();
					cADDBY_Col.Name = "ADDBY";
					cADDBY_Col.CommonID = "AddedBy";
					cADDBY_Col.DataType = "V";
					cADDBY_Col.ParentObject = oTable;
					cADDBY_Col.Length = 30;
					cADDBY_Col.UseSearchOrder = 0;
					cADDBY_Col.ShowSearchOrder = 0;
					cADDBY_Col.DefaultValue = "";
					cADDBY_Col.HasCheckConstraint = false;
					oTable.Columns.Add("ADDBY",cADDBY_Col);
					
					SchemaColumn cADDDTTM_Col;
					cADDDTTM_Col = new SchemaColumn();
					cADDDTTM_Col.Name = "ADDDTTM";
					cADDDTTM_Col.CommonID = "AddedDateTime";
					cADDDTTM_Col.DataType = "T";
					cADDDTTM_Col.ParentObject = oTable;
					cADDDTTM_Col.Length = 0;
					cADDDTTM_Col.UseSearchOrder = 0;
					cADDDTTM_Col.ShowSearchOrder = 0;
					cADDDTTM_Col.DefaultValue = "GETDATE()";
					cADDDTTM_Col.HasCheckConstraint = false;
					oTable.Columns.Add("ADDDTTM",cADDDTTM_Col);
					
					SchemaColumn cAUTHCODE_Col;
					cAUTHCODE_Col = new SchemaColumn();
					cAUTHCODE_Col.Name = "AUTHCODE";
					cAUTHCODE_Col.CommonID = "AuthorizationCode";
					cAUTHCODE_Col.DataType = "V";
					cAUTHCODE_Col.ParentObject = oTable;
					cAUTHCODE_Col.Length = 50;
					cAUTHCODE_Col.UseSearchOrder = 0;
					cAUTHCODE_Col.ShowSearchOrder = 0;
					cAUTHCODE_Col.DefaultValue = "";
					cAUTHCODE_Col.HasCheckConstraint = false;
					oTable.Columns.Add("AUTHCODE",cAUTHCODE_Col);
					
					SchemaColumn cUSGDTTM_Col;
					cUSGDTTM_Col = new SchemaColumn();
					cUSGDTTM_Col.Name = "USGDTTM";
					cUSGDTTM_Col.CommonID = "EffectiveDate";
					cUSGDTTM_Col.DataType = "T";
					cUSGDTTM_Col.ParentObject = oTable;
					cUSGDTTM_Col.Length = 0;
					cUSGDTTM_Col.UseSearchOrder = 0;
					cUSGDTTM_Col.ShowSearchOrder = 0;
					cUSGDTTM_Col.DefaultValue = "";
					cUSGDTTM_Col.HasCheckConstraint = false;
					oTable.Columns.Add("USGDTTM",cUSGDTTM_Col);
					
					SchemaColumn cMODBY_Col;
					cMODBY_Col = new SchemaColumn();
					cMODBY_Col.Name = "MODBY";
					cMODBY_Col.CommonID = "LastModifiedBy";
					cMODBY_Col.DataType = "V";
					cMODBY_Col.ParentObject = oTable;
					cMODBY_Col.Length = 30;
					cMODBY_Col.UseSearchOrder = 0;
					cMODBY_Col.ShowSearchOrder = 0;
					cMODBY_Col.DefaultValue = "";
					cMODBY_Col.HasCheckConstraint = false;
					oTable.Columns.Add("MODBY",cMODBY_Col);
					
					SchemaColumn cMODDTTM_Col;
					cMODDTTM_Col = new SchemaColumn();
					cMODDTTM_Col.Name = "MODDTTM";
					cMODDTTM_Col.CommonID = "LastModifiedDateTime";
					cMODDTTM_Col.DataType = "T";
					cMODDTTM_Col.ParentObject = oTable;
					cMODDTTM_Col.Length = 0;
					cMODDTTM_Col.UseSearchOrder = 0;
					cMODDTTM_Col.ShowSearchOrder = 0;
					cMODDTTM_Col.DefaultValue = "";
					cMODDTTM_Col.HasCheckConstraint = false;
					oTable.Columns.Add("MODDTTM",cMODDTTM_Col);
					
					SchemaColumn cUSRKEY_Col;
					cUSRKEY_Col = new SchemaColumn();
					cUSRKEY_Col.Name = "USRKEY";
					cUSRKEY_Col.CommonID = "User";
					cUSRKEY_Col.DataType = "I";
					cUSRKEY_Col.ParentObject = oTable;
					cUSRKEY_Col.Length = 0;
					cUSRKEY_Col.UseSearchOrder = 0;
					cUSRKEY_Col.ShowSearchOrder = 0;
					cUSRKEY_Col.DefaultValue = "1";
					cUSRKEY_Col.HasCheckConstraint = false;
					cUSRKEY_Col.FKey = "Core.AccessControl.ZACCUSR";
					cUSRKEY_Col.FKeyAsCommonID = "Core.AccessControl.AccessUser";
					cUSRKEY_Col.FKeyColName = "USRKEY";
					oTable.Columns.Add("USRKEY",cUSRKEY_Col);
					
					SchemaColumn cUSERLOGKEY_Col;
					cUSERLOGKEY_Col = new SchemaColumn();
					cUSERLOGKEY_Col.Name = "USERLOGKEY";
					cUSERLOGKEY_Col.CommonID = "UserLogKey";
					cUSERLOGKEY_Col.DataType = "I";
					cUSERLOGKEY_Col.ParentObject = oTable;
					cUSERLOGKEY_Col.Length = 0;
					cUSERLOGKEY_Col.UseSearchOrder = 0;
					cUSERLOGKEY_Col.ShowSearchOrder = 0;
					cUSERLOGKEY_Col.DefaultValue = "";
					cUSERLOGKEY_Col.HasCheckConstraint = false;
					oTable.PrimaryKeyColl.Add("USERLOGKEY");
					cUSERLOGKEY_Col.Key = "PRIMARY";
					cUSERLOGKEY_Col.RefTable =  "ZEQ_ZUSRLOG";
					oTable.Columns.Add("USERLOGKEY",cUSERLOGKEY_Col);
					
						//
						// SAVE THE TABLE IN THE STATIC OBJECT
						//
						m_SchemaTable = oTable;
					}	// if (m_SchemaTable == null) 
				}	// lock (m_SchemaTableSync)
			}	// if (m_SchemaTable == null)

			 //
			 // RETURN THE SCHEMA TABLE OBJECT
			 //
			oTable = m_SchemaTable;

			return result;
		}	// End Function GetSchemaTable

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			return null;
		}

		//
		// This function gets this class' schema table and appends
		// any columns from the parent class to it.
		//
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			//
			// PLACE THE CURRENT CLASS' COLUMNS IN THE DICTIONARY
			//
			oTable = null;
			result = UserLogBase.GetSchemaTable(out oTable);

			if (result.IsSuccess)
			{
				result = this.AppendParentClassColumnsToSchema(ref oTable);
			}

			return result;
		}

#endregion

		//
		// This function sets the passed value into the component's
		// data record.  
		//
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			System.Type columnType;

			switch ( name.ToUpper() )
			{
				case "ADDBY":
					columnType = typeof(System.String);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is string)
					{
						if ((string)value != _userLogBaseData.ADDBY)
						{
							_userLogBaseData.SetDirty("ADDBY");
							_userLogBaseData.ADDBY = (string)value;

							InternalOnPropertyChanged("ADDBY", _userLogBaseData.ADDBY);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("ADDBY");
							}
						else
						{
							_userLogBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "ADDDTTM":
					columnType = typeof(System.DateTime);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _userLogBaseData.ADDDTTM)
						{
							_userLogBaseData.SetDirty("ADDDTTM");
							_userLogBaseData.ADDDTTM = (DateTime)value;

							InternalOnPropertyChanged("ADDDTTM", _userLogBaseData.ADDDTTM);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("ADDDTTM");
							}
						else
						{
							_userLogBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "AUTHCODE":
					columnType = typeof(System.String);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is string)
					{
						if ((string)value != _userLogBaseData.AUTHCODE)
						{
							_userLogBaseData.SetDirty("AUTHCODE");
							_userLogBaseData.AUTHCODE = (string)value;

							InternalOnPropertyChanged("AUTHCODE", _userLogBaseData.AUTHCODE);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("AUTHCODE");
							}
						else
						{
							_userLogBaseData.SetNotNull("AUTHCODE");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "MODBY":
					columnType = typeof(System.String);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is string)
					{
						if ((string)value != _userLogBaseData.MODBY)
						{
							_userLogBaseData.SetDirty("MODBY");
							_userLogBaseData.MODBY = (string)value;

							InternalOnPropertyChanged("MODBY", _userLogBaseData.MODBY);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("MODBY");
							}
						else
						{
							_userLogBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "MODDTTM":
					columnType = typeof(System.DateTime);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _userLogBaseData.MODDTTM)
						{
							_userLogBaseData.SetDirty("MODDTTM");
							_userLogBaseData.MODDTTM = (DateTime)value;

							InternalOnPropertyChanged("MODDTTM", _userLogBaseData.MODDTTM);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("MODDTTM");
							}
						else
						{
							_userLogBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "USERLOGKEY":
					columnType = typeof(System.Int32);
					if (value is int)
					{
						if ((int)value != _userLogBaseData.USERLOGKEY)
						{
							_userLogBaseData.SetDirty("USERLOGKEY");
							IsValid = false;
							IsLoaded = false;
							_userLogBaseData.USERLOGKEY = (int)value;
							NotifyParent();

							InternalOnPropertyChanged("USERLOGKEY", _userLogBaseData.USERLOGKEY);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("USERLOGKEY");
							}
						else
						{
							_userLogBaseData.SetNotNull("USERLOGKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "USGDTTM":
					columnType = typeof(System.DateTime);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _userLogBaseData.USGDTTM)
						{
							_userLogBaseData.SetDirty("USGDTTM");
							_userLogBaseData.USGDTTM = (DateTime)value;

							InternalOnPropertyChanged("USGDTTM", _userLogBaseData.USGDTTM);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("USGDTTM");
							}
						else
						{
							_userLogBaseData.SetNotNull("USGDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				case "USRKEY":
					columnType = typeof(System.Int32);
					if (CanAutoLoad(name)) LoadByKey();
					if (value is int)
					{
						if ((int)value != _userLogBaseData.USRKEY)
						{
							_userLogBaseData.SetDirty("USRKEY");
							_userLogBaseData.USRKEY = (int)value;

							InternalOnPropertyChanged("USRKEY", _userLogBaseData.USRKEY);
						}
						if (IsEmptyValue(value))
						{
							_userLogBaseData.SetNull("USRKEY");
							}
						else
						{
							_userLogBaseData.SetNotNull("USRKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, columnType.FullName, Convert.ToString(value) }));
					}
					break;
				default:
					result = base.SetDataValue(name, value);
					break;
			}

			return result;
		}

		
		#endregion

		//
		// This function sets all of the fields to their default null
		// values.
		//
		override public void SetDefaultValues()
		{
			_userLogBaseData.ADDBY = NullDefault.StringDefault;
			_userLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.AUTHCODE = NullDefault.StringDefault;
			_userLogBaseData.MODBY = NullDefault.StringDefault;
			_userLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.USERLOGKEY = NullDefault.IntDefault;
			_userLogBaseData.USGDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.USRKEY = NullDefault.IntDefault;
			base.SetDefaultValues();
		}

	}	// public class UserLogBase : Component, IUserLogBase
}	// namespace Welririx.Core.AccessControl
