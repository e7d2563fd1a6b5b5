using System;
using System.Runtime.Serialization ;
using System.Collections;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Profile;
using Welririx.Core.Business;
using Welririx.Core.Attributes;
using Welririx.Core.Validations;

namespace Welririx.Core.AccessControl
{																																				
	/// <summary>
	///Super class of RoleUser.

	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class RoleUserBase:LinkComponent, IRoleUserBase
	{
		/// <summary>
		///Make a new instance of a RoleUserBase type entity
		/// </summary>
		#region Custom Code: Constructor Code
        #region Template Code
		public RoleUserBase()
		{
			m_sTableName="ROLEUSERS";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			SetDefaultValues();
		}
		
		/// <summary>
		/// This function is called from derived class to support serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public RoleUserBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName="ROLEUSERS";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
			SetDefaultValues();
		}
		#endregion Template Code
		#endregion


		public virtual IAccessRole Role
		{
			get 
			{
				#region Template Code
				Result oResult = null  ;
		        IComponent component = null;
                
				if( _roleUserBaseData.ROLEKEY == NullDefault.IntDefault )
                {
                    _roleUserBaseData.ROLEKEY = 1;
                    _roleUserBaseData.SetNotNull( "ROLEKEY" );
                }
				
				oResult =  GetChild( "Welririx.Core.AccessControl.AccessRole" , "Role" , ref component, true ) ;
             
                if ( oResult[0].Code == Result.DEF_SUCCESS )
                {
					((IAccessRoleBase)component).RoleKey  = _roleUserBaseData.ROLEKEY ;
                }
                else if ( component != null )
                {
                    _roleUserBaseData.ROLEKEY = ((IAccessRoleBase)component).RoleKey ;
					InternalOnPropertyChanged("ROLEKEY", _roleUserBaseData.ROLEKEY);
                }

				return (IAccessRole)component;
				#endregion Template Code
                  
			}
			set
			{
				
				#region Template Code
				bool bNotify = false ;
				bool bPropertyChanged = false ;
				
				if((( value == null ) && ( _roleUserBaseData.ROLEKEY != NullDefault.IntDefault )) ||
					(( value != null ) && ( _roleUserBaseData.ROLEKEY != ((IAccessRoleBase)value).RoleKey )))
                {
					_roleUserBaseData.SetDirty("ROLEKEY");
					bPropertyChanged = true ;
					
					IsValid = false ;
					IsLoaded = false ;
					bNotify = true ;
                }
                
				if( value == null || ((IAccessRoleBase)value).RoleKey == 0) 
                {
					RemoveChild("Welririx.Core.AccessControl.AccessRole","Role") ;
					_roleUserBaseData.ROLEKEY = 1;
                }
                else
                {
                    SetChild("Welririx.Core.AccessControl.AccessRole", "Role", value) ;
					_roleUserBaseData.ROLEKEY =  ((IAccessRoleBase)value).RoleKey ; 
                }

				_roleUserBaseData.SetNotNull("ROLEKEY");
				
				if ( bNotify)
				{
					NotifyParent();
				}

				if (bPropertyChanged)
				{
					InternalOnPropertyChanged("ROLEKEY", _roleUserBaseData.ROLEKEY);
				}
				#endregion Template Code
                
			}
		}
		
		public virtual IAccessUser User
		{
			get 
			{
				#region Template Code
				Result oResult = null  ;
		        IComponent component = null;
                
				if( _roleUserBaseData.USRKEY == NullDefault.IntDefault )
                {
                    _roleUserBaseData.USRKEY = 1;
                    _roleUserBaseData.SetNotNull( "USRKEY" );
                }
				
				oResult =  GetChild( "Welririx.Core.AccessControl.AccessUser" , "User" , ref component, true ) ;
             
                if ( oResult[0].Code == Result.DEF_SUCCESS )
                {
					((IAccessUserBase)component).UserKey  = _roleUserBaseData.USRKEY ;
                }
                else if ( component != null )
                {
                    _roleUserBaseData.USRKEY = ((IAccessUserBase)component).UserKey ;
					InternalOnPropertyChanged("USRKEY", _roleUserBaseData.USRKEY);
                }

				return (IAccessUser)component;
				#endregion Template Code
                  
			}
			set
			{
				
				#region Template Code
				bool bNotify = false ;
				bool bPropertyChanged = false ;
				
				if((( value == null ) && ( _roleUserBaseData.USRKEY != NullDefault.IntDefault )) ||
					(( value != null ) && ( _roleUserBaseData.USRKEY != ((IAccessUserBase)value).UserKey )))
                {
					_roleUserBaseData.SetDirty("USRKEY");
					bPropertyChanged = true ;
					
					IsValid = false ;
					IsLoaded = false ;
					bNotify = true ;
                }
                
				if( value == null || ((IAccessUserBase)value).UserKey == 0) 
                {
					RemoveChild("Welririx.Core.AccessControl.AccessUser","User") ;
					_roleUserBaseData.USRKEY = 1;
                }
                else
                {
                    SetChild("Welririx.Core.AccessControl.AccessUser", "User", value) ;
					_roleUserBaseData.USRKEY =  ((IAccessUserBase)value).UserKey ; 
                }

				_roleUserBaseData.SetNotNull("USRKEY");
				
				if ( bNotify)
				{
					NotifyParent();
				}

				if (bPropertyChanged)
				{
					InternalOnPropertyChanged("USRKEY", _roleUserBaseData.USRKEY);
				}
				#endregion Template Code
                
			}
		}


		#region Custom Code: Custom Code Properties
		#region Template Code
		public override string SystemLicense { get { return string.Empty ;} }
		#endregion Template Code

		#endregion
		
		[ClientVisibility(ClientVisibility.VisibilityLevel.Semipublic)]
		public override IComponentData UnderlyingDataStore
		{
			get {return _roleUserBaseData ;}
		}

		#region Data Members
		protected static SchemaTable m_SchemaTable;
		private RoleUserBaseData _roleUserBaseData = new RoleUserBaseData() ;

		#endregion


		#region Template Code
		/// <summary>
		///This method is used to check that all required fields in the required children for this object is filled
		/// </summary>	
		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			Result oChildResult = Result.Success ;
		
			
			oResult = base.CheckAllRequired() ; 
			if(Role!=null)
			{
				oChildResult = Role.CheckRequiredIDs();
			}
			if(Role == null || Role.IsNullRec || IsNull("ROLEKEY") || !oChildResult.IsSuccess)
			{
				oResult = oResult.Add(oChildResult);
				//Error: Role is required in RoleUser
				oResult = oResult.Add(new Result(2931000L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorRequired", "Role", "RoleUser")));
			}
			
			if(User!=null)
			{
				oChildResult = User.CheckRequiredIDs();
			}
			if(User == null || User.IsNullRec || IsNull("USRKEY") || !oChildResult.IsSuccess)
			{
				oResult = oResult.Add(oChildResult);
				//Error: User is required in RoleUser
				oResult = oResult.Add(new Result(2931002L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorRequired", "User", "RoleUser")));
			}
			return oResult;
		}

		/// <summary>
		///This method is used for validating all foreign key references for this object.

		/// </summary>	
		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result oChildResult = Result.Success ;
			
			oResult = base.CheckChildrenInDatabase();

			if(Role!=null)
			{
				oChildResult = Role.CheckInDatabase();
				
				if( !oChildResult.IsSuccess )
				{
					//Error: Not a valid Role for this RoleUser
					oResult = oResult.Add(new Result(2931001L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorInvalidRecord", "Role")));
					oResult = oResult.Add(oChildResult);
				}
				else if (IsDirty("ROLEKEY") && !Role.IsEffective && ((IReadOnlyComponent)(Role)).IsLoaded)
				{
					oResult = oResult.Add(new Result(2029L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorNotEffective", "Role")));
				}
                else
                {
					Role = Role;
                }
			}
			
			if(User!=null)
			{
				oChildResult = User.CheckInDatabase();
				
				if( !oChildResult.IsSuccess )
				{
					//Error: Not a valid User for this RoleUser
					oResult = oResult.Add(new Result(2931003L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorInvalidRecord", "User")));
					oResult = oResult.Add(oChildResult);
				}
				else if (IsDirty("USRKEY") && !User.IsEffective && ((IReadOnlyComponent)(User)).IsLoaded)
				{
					oResult = oResult.Add(new Result(2029L, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorNotEffective", "User")));
				}
                else
                {
					User = User;
                }
			}
			
			return oResult;
		}
		#endregion Template Code
		#region Custom Code : Methods
		#region Template Code

		/// <summary>
		/// Gets any <c>ComponentData</c> property through its name.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		/// <returns>The field's value.</returns>
		/// <remarks>
		/// This method should be implemented by a subclass.
		/// Otherwise, this method expects a matching field name to exist.
		/// </remarks>
		public override object GetDataValue(string name) 
		{
			object oValue = null;
			switch(name.ToUpper())
			{
				case "ADDBY" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _roleUserBaseData.ADDBY ;
					break;

				case "ADDDTTM" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _roleUserBaseData.ADDDTTM ;
					break;

				case "MODBY" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _roleUserBaseData.MODBY ;
					break;

				case "MODDTTM" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _roleUserBaseData.MODDTTM ;
					break;
				case "ROLEKEY" :
					oValue = _roleUserBaseData.ROLEKEY ;
					break;
				
				case "USRKEY" :
					oValue = _roleUserBaseData.USRKEY ;
					break;
				
				default:
					oValue = base.GetDataValue(name);
					break;
			}
			return oValue;
		}
		#endregion Template Code

		#region Template Code
		
		/// <summary>
		///   Returns in the hashtable all the foreign keys where this object is the From Table.

		/// </summary>
		/// <param name="oFKRelationships">
		///  Hashtable containing all the foreign keys pertaining to this object
		/// </param>
        /// <returns>Success</returns>
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;

			if ( !oFKRelationships.ContainsKey ( "FK_ROLEUSERS_11" ) )
			{
				CRelation oRelation = new CRelation();

				oRelation.Name = "FK_ROLEUSERS_1";
				oRelation.FromProdFamAndTable = "Core.AccessControl.ROLEUSERS";
				oRelation.FromKey = "ROLEKEY";
				oRelation.ToProdFamAndTable = "Core.AccessControl.ACCESSROLES";
				oRelation.ToKey = "ROLEKEY";
				oRelation.CommonID = "Roles";	
				oFKRelationships.Add ( "FK_ROLEUSERS_11" , oRelation );
			}


			if ( !oFKRelationships.ContainsKey ( "FK_ZROLEUSR_21" ) )
			{
				CRelation oRelation = new CRelation();

				oRelation.Name = "FK_ZROLEUSR_2";
				oRelation.FromProdFamAndTable = "Core.AccessControl.ROLEUSERS";
				oRelation.FromKey = "USRKEY";
				oRelation.ToProdFamAndTable = "Core.AccessControl.ZACCUSR";
				oRelation.ToKey = "USRKEY";
				oRelation.CommonID = "Users";	
				oFKRelationships.Add ( "FK_ZROLEUSR_21" , oRelation );
			}

			return oResult;
		}

		/// <summary>
		///   Returns all the attributes of object ROLEUSERS

		/// </summary>
		/// <remarks>
		///    This function creates an in-memory SchemaTable for a table in the database given the sTableName.

		/// </remarks>
		/// <returns>Success</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;

			if ( m_SchemaTable == null )
			{
				lock ( m_SchemaTableSync )
				{
					if ( m_SchemaTable == null )
					{
						// Schema Object - ROLEUSERS
						SchemaTable shTable = new SchemaTable();
						shTable.Name = "ROLEUSERS";
						shTable.Owner = "Core_AccessControl";
						shTable.CommonID = "RoleUser";
                        shTable.ProductFamily = "Core.AccessControl";
                        shTable.HasNullRec = false;
                        shTable.Moniker = "Welririx.Core.AccessControl.RoleUser";
                        shTable.TableType = TableType.Bridge;

						// -+- Schema Column ADDBY
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "ADDBY";
							shColumn.CommonID = "AddedBy";
							shColumn.DataType = "V";
							shColumn.ParentObject = shTable;
							shColumn.Length = 30;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "";
							shColumn.HasCheckConstraint = false;
							shTable.Columns.Add("ADDBY", shColumn);
						}

						// -+- Schema Column ADDDTTM
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "ADDDTTM";
							shColumn.CommonID = "AddedDateTime";
							shColumn.DataType = "T";
							shColumn.ParentObject = shTable;
							shColumn.Length = 0;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "GETDATE()";
							shColumn.HasCheckConstraint = false;
							shTable.Columns.Add("ADDDTTM", shColumn);
						}

						// -+- Schema Column MODBY
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "MODBY";
							shColumn.CommonID = "LastModifiedBy";
							shColumn.DataType = "V";
							shColumn.ParentObject = shTable;
							shColumn.Length = 30;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "";
							shColumn.HasCheckConstraint = false;
							shTable.Columns.Add("MODBY", shColumn);
						}

						// -+- Schema Column MODDTTM
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "MODDTTM";
							shColumn.CommonID = "LastModifiedDateTime";
							shColumn.DataType = "T";
							shColumn.ParentObject = shTable;
							shColumn.Length = 0;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "";
							shColumn.HasCheckConstraint = false;
							shTable.Columns.Add("MODDTTM", shColumn);
						}

						// -+- Schema Column ROLEKEY
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "ROLEKEY";
							shColumn.CommonID = "Role";
							shColumn.DataType = "I";
							shColumn.ParentObject = shTable;
							shColumn.Length = 0;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "";
							shColumn.HasCheckConstraint = false;
							shColumn.FKey = "Core.AccessControl.ACCESSROLES";
							shColumn.FKeyAsCommonID = "Core.AccessControl.AccessRole";
                            shColumn.FKeyColName = "ROLEKEY";
							shColumn.Key = "PRIMARY";
							shTable.PrimaryKeyColl.Add("ROLEKEY");

							shTable.Columns.Add("ROLEKEY", shColumn);
						}

						// -+- Schema Column USRKEY
						{
							SchemaColumn shColumn = new SchemaColumn();
							shColumn.Name = "USRKEY";
							shColumn.CommonID = "User";
							shColumn.DataType = "I";
							shColumn.ParentObject = shTable;
							shColumn.Length = 0;
							shColumn.UseSearchOrder = 0;
							shColumn.ShowSearchOrder = 0;
							shColumn.DefaultValue = "";
							shColumn.HasCheckConstraint = false;
							shColumn.FKey = "Core.AccessControl.ZACCUSR";
							shColumn.FKeyAsCommonID = "Core.AccessControl.AccessUser";
                            shColumn.FKeyColName = "USRKEY";
							shColumn.Key = "PRIMARY";
							shTable.PrimaryKeyColl.Add("USRKEY");

							shTable.Columns.Add("USRKEY", shColumn);
						}

						m_SchemaTable = shTable;
					}
				}
			}

			oTable = m_SchemaTable ;

			return oResult;
		}

        /// <summary>
        /// Gets the name of the child collection table.
        /// </summary>
        /// <param name="sFKCommonID">The FKCommon ID.</param>
        /// <returns>Null</returns>
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			return null;
		}
 
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
            Result oResult = Result.Success;
            
			oTable = null;
			oResult = GetSchemaTable(out oTable);
			if (oResult.IsSuccess)
			{
				oResult = AppendParentClassColumnsToSchema(ref oTable);
			}
			return oResult;
		}
        
		public override Result SetDataValue(string name, object value) 
		{
			Result oResult = Result.Success;
			switch(name.ToUpper())
			{
				case "ADDBY" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if ( (string)value != _roleUserBaseData.ADDBY )
						{
							_roleUserBaseData.SetDirty("ADDBY");
							_roleUserBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _roleUserBaseData.ADDBY);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("ADDBY");
						}
						else
						{
							_roleUserBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ADDDTTM" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is DateTime)
					{
						if ( (DateTime)value != _roleUserBaseData.ADDDTTM )
						{
							_roleUserBaseData.SetDirty("ADDDTTM");
							_roleUserBaseData.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _roleUserBaseData.ADDDTTM);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("ADDDTTM");
						}
						else
						{
							_roleUserBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "MODBY" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if ( (string)value != _roleUserBaseData.MODBY )
						{
							_roleUserBaseData.SetDirty("MODBY");
							_roleUserBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _roleUserBaseData.MODBY);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("MODBY");
						}
						else
						{
							_roleUserBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "MODDTTM" :
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is DateTime)
					{
						if ( (DateTime)value != _roleUserBaseData.MODDTTM )
						{
							_roleUserBaseData.SetDirty("MODDTTM");
							_roleUserBaseData.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _roleUserBaseData.MODDTTM);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("MODDTTM");
						}
						else
						{
							_roleUserBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;

				case "ROLEKEY" :
					if(value is int)
					{
						if( (int)value!=_roleUserBaseData.ROLEKEY)
						{
							_roleUserBaseData.SetDirty("ROLEKEY");
							IsValid = false;
							IsLoaded = false;
							_roleUserBaseData.ROLEKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("ROLEKEY", _roleUserBaseData.ROLEKEY);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("ROLEKEY");
						}
						else
						{
							_roleUserBaseData.SetNotNull("ROLEKEY");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				
				case "USRKEY" :
					if(value is int)
					{
						if( (int)value!=_roleUserBaseData.USRKEY)
						{
							_roleUserBaseData.SetDirty("USRKEY");
							IsValid = false;
							IsLoaded = false;
							_roleUserBaseData.USRKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("USRKEY", _roleUserBaseData.USRKEY);
						}
						if ( IsEmptyValue(value) )
						{
							_roleUserBaseData.SetNull("USRKEY");
						}
						else
						{
							_roleUserBaseData.SetNotNull("USRKEY");
						}
					}
					else
					{
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				
				default:
					oResult = base.SetDataValue(name, value);
					break;
			}
			
			return oResult;
		}

		  
		public override void SetDefaultValues()
		{
			_roleUserBaseData.ADDBY = NullDefault.StringDefault;
			_roleUserBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_roleUserBaseData.MODBY = NullDefault.StringDefault;
			_roleUserBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_roleUserBaseData.ROLEKEY = NullDefault.IntDefault; 
			_roleUserBaseData.USRKEY = NullDefault.IntDefault; 
			base.SetDefaultValues();
		}
		#endregion Template Code
		#endregion
        private static Object m_SchemaTableSync = new Object();

		#region Template Code
		[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		#region RoleUserBase Data structure
		public class RoleUserBaseData : ComponentData<RoleUserBaseData> 
		{
			// Private data store for all fields
			public string ADDBY;
			public DateTime ADDDTTM;
			public string MODBY;
			public DateTime MODDTTM;
			public int ROLEKEY;
			public int USRKEY;
			public RoleUserBaseData(): base(6)
			{
			}

			public override int GetColumnIndex(string name)
			{
				int index = -1;
				switch (name.ToUpper())
				{
					case "ADDBY" :
						index = 0;
						break;
					case "ADDDTTM" :
						index = 1;
						break;
					case "MODBY" :
						index = 2;
						break;
					case "MODDTTM" :
						index = 3;
						break;
					case "ROLEKEY" :
						index = 4;
						break;
					case "USRKEY" :
						index = 5;
						break;
				}
				return index;
			}
			
			protected override void Copy(RoleUserBaseData from, RoleUserBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.ROLEKEY = from.ROLEKEY;
				to.USRKEY = from.USRKEY;
			}                
		}
		#endregion
		#endregion Template Code
	}
}
