using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Class that defines properties and methods for the Core.AccessControl.RoleRight table.
	/// <para>This component is auto-generated and should not be modified directly.</para>
	/// </summary>
	/// <remarks>
	/// <para>
	/// <list type="table">
	/// 	<item>
	/// 		<term>Product Name</term>
	/// 		<description>Dorveren Enterprise Information Framework</description>
	/// 	</item>
	/// 	<item>
	/// 		<term>Product Version</term>
	/// 		<description>8.1 Gold</description>
	/// 	</item>
	/// </list>
	/// 
	/// Table Description: 
	/// Association table that relates AccessItems to AccessRole.
	/// </para>
	/// </remarks>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class RoleRightBase : LinkComponent, IRoleRightBase
	{
		//================================
		//        Private Members
		//================================

		private RoleRightBaseData _roleRightBaseData = new RoleRightBaseData();

		/// <summary>
		/// Gets/sets the underlying property data for this component.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Component)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _roleRightBaseData; }
		}

		/// <summary>
		/// Local variable that stores the schema for this table.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		/// <summary>
		/// Synchronization object used while building the schema table.
		/// </summary>
		private static object m_SchemaTableSync = new object();

		//================================
		//        Constructors
		//================================

		/// <summary>
		/// Class Constructor
		/// </summary>
		public RoleRightBase() : base()
		{
			m_sTableName = @"ROLERIGHTS";

			KeyColumns.Add(new DBRef(m_sTableName, @"ACCESSID"));
			KeyColumns.Add(new DBRef(m_sTableName, @"ROLEKEY"));

			SetDefaultValues();
		}

		/// <summary>
		/// Deserialization Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public RoleRightBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = @"ROLERIGHTS";

			KeyColumns.Add(new DBRef(m_sTableName, @"ACCESSID"));
			KeyColumns.Add(new DBRef(m_sTableName, @"ROLEKEY"));

			SetDefaultValues();
		}

		#region Child gets and sets

		/// <summary>
		/// Child relationship property that defines relationship Core.AccessControl.FK_ROLERIGHTS_2.
		/// INNER JOIN AccessItem ON RoleRight.ACCESSID = AccessItem.ACCESSID
		/// <para>
		/// FK Description:
		/// Relationship between 
		/// <br /> child table Core.AccessControl.RoleRight (Last Modified: 05-28-2008 15:12:52) and 
		/// <br /> parent table Core.AccessControl.AccessItem (Last Modified: 07-09-2008 15:44:29).  
		/// <br /> This relationship is a Mandatory one to Many Master Detail on table Core.AccessControl.ROLERIGHTS (RoleRight).
		/// <br /> Foreign Key:  ACCESSID on table Core.AccessControl.ROLERIGHTS (RoleRight).           
		/// <br /> Primary Key:  ACCESSID on table Core.AccessControl.ACCESSITEMS (AccessItem).
		/// <br /> The parent table has 4 activity triggers
		/// <br /> The child table has 4 activity triggers
		/// </para>
		/// </summary>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public virtual IAccessItem AccessId
		{
			get
			{
				Result oResult = null;
				IComponent comp = null;

                if (_roleRightBaseData.ACCESSID == NullDefault.IntDefault)
                {
                    _roleRightBaseData.ACCESSID = 1;
                    _roleRightBaseData.SetNotNull("ACCESSID");
                }

                oResult = GetChild(@"Welririx.Core.AccessControl.AccessItem", "AccessId", ref comp, true);

			    if( oResult[0].Code == Result.DEF_SUCCESS )
			    {
					((IAccessItemBase)comp).AccessId = _roleRightBaseData.ACCESSID; 
			    }
			    else
			    {
			        if (comp != null)
			        {
			            _roleRightBaseData.ACCESSID = ((IAccessItemBase)comp).AccessId;
			            InternalOnPropertyChanged("ACCESSID", _roleRightBaseData.ACCESSID);
			        }
			    }

			    return (IAccessItem)comp;
			}

			set
			{
			    var internalChange = false;
                var notifyParent = false;

                // Setting the FK property to the same value even if already set is allowed, in case the FK property has been set to some other value.
                if (((value == null) && (_roleRightBaseData.ACCESSID != NullDefault.IntDefault)) || ((value != null) && (_roleRightBaseData.ACCESSID != ((IAccessItemBase)value).AccessId)))
				{
					_roleRightBaseData.SetDirty("ACCESSID");

                    notifyParent = true;
                    IsValid = false;
                    IsLoaded = false;
                    internalChange = true;
				}

            if ((value == null) || (((IAccessItemBase)value).AccessId == 0))
            {
                RemoveChild(@"Welririx.Core.AccessControl.AccessItem", "AccessId");
                _roleRightBaseData.ACCESSID = 1;
            }
            else
            {
                SetChild(@"Welririx.Core.AccessControl.AccessItem", "AccessId", (IComponent)value);

                _roleRightBaseData.ACCESSID = ((IAccessItemBase)value).AccessId;
            }
				
				_roleRightBaseData.SetNotNull("ACCESSID");

                if (notifyParent)
                {
                    NotifyParent();
                }

                if (internalChange)
                {
                    InternalOnPropertyChanged("ACCESSID", _roleRightBaseData.ACCESSID);
                }
			}
		}

		/// <summary>
		/// Child relationship property that defines relationship Core.AccessControl.FK_ROLERIGHTS_1.
		/// INNER JOIN AccessRole ON RoleRight.ROLEKEY = AccessRole.ROLEKEY
		/// <para>
		/// FK Description:
		/// Relationship between 
		/// <br /> child table Core.AccessControl.RoleRight (Last Modified: 05-28-2008 15:12:52) and 
		/// <br /> parent table Core.AccessControl.AccessRole (Last Modified: 07-09-2008 15:44:29).  
		/// <br /> This relationship is a Mandatory one to Many Master Detail on table Core.AccessControl.ROLERIGHTS (RoleRight).
		/// <br /> Foreign Key:  ROLEKEY on table Core.AccessControl.ROLERIGHTS (RoleRight).           
		/// <br /> Primary Key:  ROLEKEY on table Core.AccessControl.ACCESSROLES (AccessRole).
		/// <br /> The parent table has 4 activity triggers
		/// <br /> The child table has 4 activity triggers
		/// </para>
		/// </summary>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public virtual IAccessRole Role
		{
			get
			{
				Result oResult = null;
				IComponent comp = null;

                if (_roleRightBaseData.ROLEKEY == NullDefault.IntDefault)
                {
                    _roleRightBaseData.ROLEKEY = 1;
                    _roleRightBaseData.SetNotNull("ROLEKEY");
                }

                oResult = GetChild(@"Welririx.Core.AccessControl.AccessRole", "Role", ref comp, true);

			    if( oResult[0].Code == Result.DEF_SUCCESS )
			    {
					((IAccessRoleBase)comp).RoleKey = _roleRightBaseData.ROLEKEY; 
			    }
			    else
			    {
			        if (comp != null)
			        {
			            _roleRightBaseData.ROLEKEY = ((IAccessRoleBase)comp).RoleKey;
			            InternalOnPropertyChanged("ROLEKEY", _roleRightBaseData.ROLEKEY);
			        }
			    }

			    return (IAccessRole)comp;
			}

			set
			{
                var internalChange = false;
                var notifyParent = false;

                // Setting the FK property to the same value even if already set is allowed, in case the FK property has been set to some other value.
			    if (((value == null) && (_roleRightBaseData.ROLEKEY != NullDefault.IntDefault)) || ((value != null) && (_roleRightBaseData.ROLEKEY != ((IAccessRoleBase)value).RoleKey)))
				{
					_roleRightBaseData.SetDirty("ROLEKEY");

                    notifyParent = true;
                    IsValid = false;
                    IsLoaded = false;
                    internalChange = true;
				}

            if ((value == null) || (((IAccessRoleBase)value).RoleKey == 0))
            {
                RemoveChild(@"Welririx.Core.AccessControl.AccessRole", "Role");
                _roleRightBaseData.ROLEKEY = 1;
            }
            else
            {
                SetChild(@"Welririx.Core.AccessControl.AccessRole", "Role", (IComponent)value);

                _roleRightBaseData.ROLEKEY = ((IAccessRoleBase)value).RoleKey;
            }
				
				_roleRightBaseData.SetNotNull("ROLEKEY");

                if (notifyParent)
                {
                    NotifyParent();
                }

                if (internalChange)
                {
                    InternalOnPropertyChanged("ROLEKEY", _roleRightBaseData.ROLEKEY);
                }
			}
		}
		#endregion // Child gets and sets

		/// <summary>
		/// Get the System information we need for licensing
		/// </summary>
		public override string SystemLicense
		{
			get { return ""; }
		}

		//================================
		//        Implementation
		//================================

		#region Overriden Methods
		/// <summary>
		/// Verify that all required fields are filled
		/// </summary>
		/// <returns>success if everything is set correctly, failure otherwise</returns>
		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			Result localResult = Result.Success;
			
			oResult = base.CheckAllRequired();
			

			if	(AccessId != null)
			{
				localResult = AccessId.CheckRequiredIDs();
			}
			else
			{
				localResult = Result.Success;
			}
			
		    if (AccessId == null || AccessId.IsNullRec || IsNull("ACCESSID") || (!localResult.IsSuccess))
			{
				oResult = oResult.Add(localResult);
				oResult = oResult.Add(new Result(2933000, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[]{"AccessId", "RoleRight"})));
				

			}
			
			if	(Role != null)
			{
				localResult = Role.CheckRequiredIDs();
			}
			else
			{
				localResult = Result.Success;
			}
			
		    if (Role == null || Role.IsNullRec || IsNull("ROLEKEY") || (!localResult.IsSuccess))
			{
				oResult = oResult.Add(localResult);
				oResult = oResult.Add(new Result(2933002, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[]{"Role", "RoleRight"})));
				

			}
			
			return oResult;
		}

		/// <summary>
		/// Method used to determine if children populated are in the database already.
		/// </summary>
		/// <returns></returns>
		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result localResult = Result.Success;

			oResult = base.CheckChildrenInDatabase();
			
			// I know that "drag and drop" violates the object model, but I can't figure out another way to make it work, especially
			// when you consider that the foreign keys are the same value.
			if (AccessId != null)
			{
				localResult = AccessId.CheckInDatabase();
				if (!localResult.IsSuccess)
				{
					oResult = oResult.Add(new Result(2933001, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"AccessId"})));
					oResult = oResult.Add(localResult);
				}
				else if (IsDirty("ACCESSID") && (!((IComponent)AccessId).IsEffective) && AccessId.IsLoaded)
				{
					oResult = oResult.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[]{"AccessId"})));
				}
				else
				{
					// Need to assign the FK column to itself to ensure that its state is set to dirty.
					AccessId = AccessId;
				}
			}
			
			// I know that "drag and drop" violates the object model, but I can't figure out another way to make it work, especially
			// when you consider that the foreign keys are the same value.
			if (Role != null)
			{
				localResult = Role.CheckInDatabase();
				if (!localResult.IsSuccess)
				{
					oResult = oResult.Add(new Result(2933003, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"Role"})));
					oResult = oResult.Add(localResult);
				}
				else if (IsDirty("ROLEKEY") && (!((IComponent)Role).IsEffective) && Role.IsLoaded)
				{
					oResult = oResult.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[]{"Role"})));
				}
				else
				{
					// Need to assign the FK column to itself to ensure that its state is set to dirty.
					Role = Role;
				}
			}
			
			return oResult;

		}

	    /// <summary>
		/// Returns a value of a component property.
		/// </summary>
		/// <param name="name">The name of the property to retrieve.  This is private, protected, or public data element on the component.  
		/// The name can also be an EII common identifier as specified by the implementing component.  Use of common identifiers will incur additional 
		/// performance due to internally converting the identifier to a real column/property name.</param>
		/// <returns>The value of the property requested or null if the property cannot be found.</returns>
		public override object GetDataValue( string name )
		{
			object dataValue = null;

            switch (name.ToUpper())
			{

				case "ACCESSID":
                    dataValue = _roleRightBaseData.ACCESSID;
					break;

				case "ADDBY":
			        if (CanAutoLoad(name))
			        {
			            LoadByKey();
			        }
                    dataValue = _roleRightBaseData.ADDBY;
					break;

				case "ADDDTTM":
			        if (CanAutoLoad(name))
			        {
			            LoadByKey();
			        }
                    dataValue = _roleRightBaseData.ADDDTTM;
					break;

				case "MODBY":
			        if (CanAutoLoad(name))
			        {
			            LoadByKey();
			        }
                    dataValue = _roleRightBaseData.MODBY;
					break;

				case "MODDTTM":
			        if (CanAutoLoad(name))
			        {
			            LoadByKey();
			        }
                    dataValue = _roleRightBaseData.MODDTTM;
					break;

				case "ROLEKEY":
                    dataValue = _roleRightBaseData.ROLEKEY;
					break;
				default :
					dataValue = base.GetDataValue(name); 
					break;
			}
			return dataValue;
		}
		
		/// <summary>
		/// Initializes the set of foreign key relationships that this table participates in.
		/// </summary>
		/// <param name="oFKRelationships">pool that is to contain the relationships</param>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result Return = Result.Success;
			
			if(!oFKRelationships.ContainsKey("FK_ROLERIGHTS_21"))
			{
				oFKRelationships.Add("FK_ROLERIGHTS_21", new CRelation
				{
					Name = "FK_ROLERIGHTS_2", 
					FromProdFamAndTable = "Core.AccessControl.ROLERIGHTS", 
					FromKey = "ACCESSID", 
					ToProdFamAndTable = "Core.AccessControl.ACCESSITEMS", 
					ToKey = "ACCESSID", 
					CommonID = "AccessItem",
				});
			}
			
			if(!oFKRelationships.ContainsKey("FK_ROLERIGHTS1"))
			{
				oFKRelationships.Add("FK_ROLERIGHTS1", new CRelation
				{
					Name = "FK_ROLERIGHTS", 
					FromProdFamAndTable = "Core.AccessControl.ROLERIGHTS", 
					FromKey = "ROLEKEY", 
					ToProdFamAndTable = "Core.AccessControl.ACCESSROLES", 
					ToKey = "ROLEKEY", 
					CommonID = "Roles",
				});
			}
			
			return Return;
		}

		/// <summary>
		/// This method builds a schema table based on this BOE table.
		/// </summary>
		/// <returns>Success if everything is set correctly, error Result otherwise.</returns>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result Return = Result.Success;

			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = @"ROLERIGHTS";
						oTable.Owner = "Core_AccessControl";
						oTable.CommonID = "RoleRight";
						oTable.ProductFamily = "Core.AccessControl";
						oTable.HasNullRec = false;
						oTable.Moniker = "Welririx.Core.AccessControl.RoleRight";
						oTable.TableType = TableType.MainTxn;
											
						SchemaColumn oColumn;
						oColumn = new SchemaColumn();
						oColumn.Name = "ACCESSID";
						oColumn.CommonID = "AccessId";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oColumn.FKey = "Core.AccessControl.ACCESSITEMS";
						oColumn.FKeyAsCommonID = "Core.AccessControl.AccessItem";
						oColumn.FKeyColName = "ACCESSID";
						oColumn.Key = "PRIMARY";
						oTable.PrimaryKeyColl.Add("ACCESSID");
						oTable.Columns.Add("ACCESSID", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDBY";
						oColumn.CommonID = "AddedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDDTTM";
						oColumn.CommonID = "AddedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "GETDATE()";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODBY";
						oColumn.CommonID = "LastModifiedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODDTTM";
						oColumn.CommonID = "LastModifiedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "ROLEKEY";
						oColumn.CommonID = "Role";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oColumn.FKey = "Core.AccessControl.ACCESSROLES";
						oColumn.FKeyAsCommonID = "Core.AccessControl.AccessRole";
						oColumn.FKeyColName = "ROLEKEY";
						oColumn.Key = "PRIMARY";
						oTable.PrimaryKeyColl.Add("ROLEKEY");
						oTable.Columns.Add("ROLEKEY", oColumn);
						m_SchemaTable = oTable;
					}
				}
			}

			oTable = m_SchemaTable;

			return Return;
		}
		
		/// <summary>
		/// Takes a string representing the Table Product Family + Table Name of any of the child collections
		/// and returns the associated table name.  This table has no child collections.
		/// </summary>
		public static string GetTableNameOfChildCollection( string sFKCommonID )
		{
			return null;
		}

		/// <summary>
		/// Retrieves the schema table for this component including the base class columns.
		/// </summary>
		/// <param name="oTable">the resulting schema table</param>
		/// <returns>a Result containing information on the request</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result Return = Result.Success;

			oTable = null;

			Return = GetSchemaTable( out oTable );

			if( Return.IsSuccess )
			{
				Return = AppendParentClassColumnsToSchema( ref oTable );
			}
			return Return;
		}

		/// <summary>
		/// Sets the value of a component property.
		/// </summary>
		/// <param name="name">The name of the property to set value as specified by the implementing component.</param>
		/// <param name="value">The new value of the property</param>
		/// <returns>A result containing the results of the operation.</returns>
		public override Result SetDataValue( string name , Object value )
		{
			Result Return = Result.Success;

            switch (name.ToUpper())
			{

				case "ACCESSID":
        if( value is int )
			{
				int newVal = (int) value;

			    if (newVal != _roleRightBaseData.ACCESSID)
			    {
					_roleRightBaseData.SetDirty("ACCESSID");
					
					IsValid = false;
                    IsLoaded = false;
                    _roleRightBaseData.ACCESSID = (int) value;

                    NotifyParent();

			        InternalOnPropertyChanged("ACCESSID", _roleRightBaseData.ACCESSID);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("ACCESSID");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("ACCESSID");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
			}
					break;

				case "ADDBY":
	        if (CanAutoLoad(name))
	        {
	            LoadByKey();
	        }
					
        if( value is string )
			{
				string newVal = (string) value;

                if (newVal != _roleRightBaseData.ADDBY)
			    {
					_roleRightBaseData.SetDirty("ADDBY");
					_roleRightBaseData.ADDBY = (string) value;
					InternalOnPropertyChanged("ADDBY", _roleRightBaseData.ADDBY);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("ADDBY");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("ADDBY");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
			}
					break;

				case "ADDDTTM":
	        if (CanAutoLoad(name))
	        {
	            LoadByKey();
	        }
					
        if( value is DateTime )
			{
				DateTime newVal = (DateTime) value;

                if (newVal != _roleRightBaseData.ADDDTTM)
			    {
					_roleRightBaseData.SetDirty("ADDDTTM");
					_roleRightBaseData.ADDDTTM = (DateTime) value;
					InternalOnPropertyChanged("ADDDTTM", _roleRightBaseData.ADDDTTM);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("ADDDTTM");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("ADDDTTM");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", Convert.ToString(value)}));
			}
					break;

				case "MODBY":
	        if (CanAutoLoad(name))
	        {
	            LoadByKey();
	        }
					
        if( value is string )
			{
				string newVal = (string) value;

                if (newVal != _roleRightBaseData.MODBY)
			    {
					_roleRightBaseData.SetDirty("MODBY");
					_roleRightBaseData.MODBY = (string) value;
					InternalOnPropertyChanged("MODBY", _roleRightBaseData.MODBY);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("MODBY");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("MODBY");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
			}
					break;

				case "MODDTTM":
	        if (CanAutoLoad(name))
	        {
	            LoadByKey();
	        }
					
        if( value is DateTime )
			{
				DateTime newVal = (DateTime) value;

                if (newVal != _roleRightBaseData.MODDTTM)
			    {
					_roleRightBaseData.SetDirty("MODDTTM");
					_roleRightBaseData.MODDTTM = (DateTime) value;
					InternalOnPropertyChanged("MODDTTM", _roleRightBaseData.MODDTTM);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("MODDTTM");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("MODDTTM");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", Convert.ToString(value)}));
			}
					break;

				case "ROLEKEY":
        if( value is int )
			{
				int newVal = (int) value;

			    if (newVal != _roleRightBaseData.ROLEKEY)
			    {
					_roleRightBaseData.SetDirty("ROLEKEY");
					
					IsValid = false;
                    IsLoaded = false;
                    _roleRightBaseData.ROLEKEY = (int) value;

                    NotifyParent();

			        InternalOnPropertyChanged("ROLEKEY", _roleRightBaseData.ROLEKEY);
			    }
			
			    if (IsEmptyValue(value))
			    {
                    _roleRightBaseData.SetNull("ROLEKEY");
			    }
			    else
			    {
                    _roleRightBaseData.SetNotNull("ROLEKEY");
			    }
			}
			else
			{
				Return = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
			}
					break;
				default :
					Return = base.SetDataValue(name, value); 
					break;
			}
			
			return Return;
		}

		/// <summary>
		/// Assign system default values to data elements for this component.
		/// </summary>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public override void SetDefaultValues()
		{
            _roleRightBaseData.ACCESSID = NullDefault.IntDefault;
            _roleRightBaseData.ADDBY = NullDefault.StringDefault;
            _roleRightBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _roleRightBaseData.MODBY = NullDefault.StringDefault;
            _roleRightBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _roleRightBaseData.ROLEKEY = NullDefault.IntDefault;

			base.SetDefaultValues();
		}
		#endregion

        /// <summary>
        /// Serializable container for member variables.
        /// </summary>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class RoleRightBaseData : ComponentData<RoleRightBase.RoleRightBaseData>
        {
            /// <summary>
            /// Value of the ACCESSID column.
            /// </summary>
            public int ACCESSID;

            /// <summary>
            /// Value of the ADDBY column.
            /// </summary>
            public string ADDBY;

            /// <summary>
            /// Value of the ADDDTTM column.
            /// </summary>
            public DateTime ADDDTTM;

            /// <summary>
            /// Value of the MODBY column.
            /// </summary>
            public string MODBY;

            /// <summary>
            /// Value of the MODDTTM column.
            /// </summary>
            public DateTime MODDTTM;

            /// <summary>
            /// Value of the ROLEKEY column.
            /// </summary>
            public int ROLEKEY;

            /// <summary>
            /// Intializes column container for this component.
            /// </summary>
            public RoleRightBaseData()
                : base(6)
            {

            }

            /// <summary>
            /// Returns the ordinal position of a column based on its name.  
            /// </summary>
            /// <param name="name">The column or common identifier name for which to retrieve the ordinal position.</param>
            /// <returns>The ordinal position of the column if found, otherwise a -1</returns>
            public override int GetColumnIndex(string name)
			{
                int colIndex = -1;

                switch (name.ToUpper())
				{
				case "ACCESSID":
					 colIndex = 0;
					 break;
				case "ADDBY":
					 colIndex = 1;
					 break;
				case "ADDDTTM":
					 colIndex = 2;
					 break;
				case "MODBY":
					 colIndex = 3;
					 break;
				case "MODDTTM":
					 colIndex = 4;
					 break;
				case "ROLEKEY":
					 colIndex = 5;
					 break;

				}
				return colIndex;
			}

            /// <summary>
            /// Copies the values data from one container to another.
            /// </summary>
            /// <param name="from">The source of the copy operation</param>
            /// <param name="to">The destination of the copy operation</param>
            protected override void Copy(RoleRightBase.RoleRightBaseData from, RoleRightBase.RoleRightBaseData to)
            {
                to.ACCESSID = from.ACCESSID;
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.ROLEKEY = from.ROLEKEY;
            }
        }
	}
}
