using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Utilities;
using Infor.Security.Cryptography;
/// <summary>
///  DO NOT MODIFY THIS FILE UNLESS YOU KNOW WHAT YOU ARE DOING!</summary>
///
/// <remarks>
/// This is the base class file for the SubRole class in the product family of Core.AccessControl.
///
/// Use the C# partial class mechanism to override and/or customize the behavior
/// of the methods in this class.
/// </remarks>
namespace Welririx.Core.AccessControl
{
	#region SubRoleBase Component Declaration

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Infor Global Solutions - Infor Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class SubRoleBase : Welririx.Core.Business.LinkComponent, ISubRoleBase
	{
		protected static SchemaTable m_SchemaTable;
		private SubRoleBaseData _subRoleBaseData = new SubRoleBaseData();

		#region Constructors and Finalizers

		/// <summary>
		/// Public constructor for SubRole
		/// </summary>
		public SubRoleBase()
		{
			m_sTableName = "SUBROLES";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "PARENT"));
			SetDefaultValues();
		}

		/// <summary>
		/// Public constructor for SubRole.
		/// </summary>
		/// <param name="info">SerializationInfo instance</param>
		/// <param name="context">StreamingContext instance</param>
		public SubRoleBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "SUBROLES";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "PARENT"));
			SetDefaultValues();
		}

		/// <summary>
		/// end constructors and finalizers
		/// </summary>
		#endregion

		#region Private Data Storage

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Infor Global Solutions - Infor Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class SubRoleBaseData : Welririx.Core.Business.ComponentData<SubRoleBaseData>
		{
			public string ADDBY;
			public System.DateTime ADDDTTM;
			public string MODBY;
			public System.DateTime MODDTTM;
			public int PARENT;
			public int ROLEKEY;

			public SubRoleBaseData() : base(6){}

			protected override void Copy(SubRoleBaseData from, SubRoleBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.PARENT = from.PARENT;
				to.ROLEKEY = from.ROLEKEY;
			}

			public override int GetColumnIndex(string name)
			{
				int iIndex = -1;
				switch (name.ToUpper())
				{
					case "ADDBY":
					iIndex = 0;
					break;
					case "ADDDTTM":
					iIndex = 1;
					break;
					case "MODBY":
					iIndex = 2;
					break;
					case "MODDTTM":
					iIndex = 3;
					break;
					case "PARENT":
					iIndex = 4;
					break;
					case "ROLEKEY":
					iIndex = 5;
					break;
				}
				return iIndex;
			}

		}

		/// <summary>
		/// UnderlyingDataStore is visible on the server only.
		/// </summary>
		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.ServerOnly)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{ 
				return _subRoleBaseData;
			}
		}

		#endregion

		#region Base Attribute Accessors

		/// <summary>
		/// Note that there is an underlying AccessRole object which is known as Role.<br />
		/// Your can access every field of the AccessRole through its object name syntax.<br />
		/// e.g. Role.RecordCount
		/// 
		/// </summary>
		public virtual IAccessRole Role
		{
			get
			{
				Result oResult = null;
				IComponent oObject = null;

				// cannot have parent columns be null for auto-load
				if (_subRoleBaseData.ROLEKEY == NullDefault.IntDefault)
				{
					_subRoleBaseData.ROLEKEY = 1;
					_subRoleBaseData.SetNotNull("ROLEKEY");
				}

				oResult = this.GetChild("Welririx.Core.AccessControl.AccessRole", "Role", ref oObject, true);
				if (oResult[0].Code == Result.DEF_SUCCESS) // nothing was returned from GetChild, need to create an empty object
				{
					((IAccessRoleBase)((IAccessRole)(oObject))).RoleKey = _subRoleBaseData.ROLEKEY;
				}
				else if (oObject != null)
				{
					_subRoleBaseData.ROLEKEY = ((IAccessRoleBase)((IAccessRole)(oObject))).RoleKey;
					InternalOnPropertyChanged("ROLEKEY", _subRoleBaseData.ROLEKEY);
				}
				return (IAccessRole)oObject;
			}
			set
			{
				bool bMarkParentDirty = false;
				bool bPropChanged = false;
				if ((value == null && _subRoleBaseData.ROLEKEY != NullDefault.IntDefault) || (value != null && _subRoleBaseData.ROLEKEY != ((IAccessRoleBase)(value)).RoleKey))
				{
					_subRoleBaseData.SetDirty("ROLEKEY");
					bMarkParentDirty = true;
					IsValid = false;
					IsLoaded = false;
					bPropChanged = true;
				}

				// check if the value is being nulled out
				if (value == null || ((IAccessRoleBase)(value)).RoleKey == 0)
				{
					RemoveChild("Welririx.Core.AccessControl.AccessRole", "Role");
					_subRoleBaseData.ROLEKEY = 1;
				}
				else
				{
					SetChild("Welririx.Core.AccessControl.AccessRole", "Role", value);
					_subRoleBaseData.ROLEKEY = ((IAccessRoleBase)(value)).RoleKey;
				}
				
				_subRoleBaseData.SetNotNull("ROLEKEY");

				if (bMarkParentDirty)
				{
					// mark the parent as dirty
					NotifyParent();
				}

				// this know should always be the last thing you do in a setter
				if (bPropChanged)
				{
					InternalOnPropertyChanged("ROLEKEY", _subRoleBaseData.ROLEKEY);
				}
			}
		}

		/// <summary>
		/// Note that there is an underlying AccessRole object which is known as RoleParent.<br />
		/// Your can access every field of the AccessRole through its object name syntax.<br />
		/// e.g. RoleParent.RecordCount
		/// 
		/// </summary>
		public virtual IAccessRole RoleParent
		{
			get
			{
				Result oResult = null;
				IComponent oObject = null;

				// cannot have parent columns be null for auto-load
				if (_subRoleBaseData.PARENT == NullDefault.IntDefault)
				{
					_subRoleBaseData.PARENT = 1;
					_subRoleBaseData.SetNotNull("PARENT");
				}

				oResult = this.GetChild("Welririx.Core.AccessControl.AccessRole", "RoleParent", ref oObject, true);
				if (oResult[0].Code == Result.DEF_SUCCESS) // nothing was returned from GetChild, need to create an empty object
				{
					((IAccessRoleBase)((IAccessRole)(oObject))).RoleKey = _subRoleBaseData.PARENT;
				}
				else if (oObject != null)
				{
					_subRoleBaseData.PARENT = ((IAccessRoleBase)((IAccessRole)(oObject))).RoleKey;
					InternalOnPropertyChanged("PARENT", _subRoleBaseData.PARENT);
				}
				return (IAccessRole)oObject;
			}
			set
			{
				bool bMarkParentDirty = false;
				bool bPropChanged = false;
				if ((value == null && _subRoleBaseData.PARENT != NullDefault.IntDefault) || (value != null && _subRoleBaseData.PARENT != ((IAccessRoleBase)(value)).RoleKey))
				{
					_subRoleBaseData.SetDirty("PARENT");
					bMarkParentDirty = true;
					IsValid = false;
					IsLoaded = false;
					bPropChanged = true;
				}

				// check if the value is being nulled out
				if (value == null || ((IAccessRoleBase)(value)).RoleKey == 0)
				{
					RemoveChild("Welririx.Core.AccessControl.AccessRole", "RoleParent");
					_subRoleBaseData.PARENT = 1;
				}
				else
				{
					SetChild("Welririx.Core.AccessControl.AccessRole", "RoleParent", value);
					_subRoleBaseData.PARENT = ((IAccessRoleBase)(value)).RoleKey;
				}
				
				_subRoleBaseData.SetNotNull("PARENT");

				if (bMarkParentDirty)
				{
					// mark the parent as dirty
					NotifyParent();
				}

				// this know should always be the last thing you do in a setter
				if (bPropChanged)
				{
					InternalOnPropertyChanged("PARENT", _subRoleBaseData.PARENT);
				}
			}
		}

		/// <summary>
		/// SystemLicense
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		#endregion

		#region Overrides of base functionality

		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			Result oNewRes = Result.Success;
			oResult = base.CheckAllRequired();

			if (Role != null)
			{
				oNewRes = Role.CheckRequiredIDs();
			} 			
	
			if (Role == null || Role.IsNullRec || IsNull("ROLEKEY") || !oNewRes.IsSuccess)
			{
				oResult = oResult.Add(oNewRes);
				oResult = oResult.Add(new Result(2932001, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "Role", "SubRole")));
			}
			return oResult;
		}

		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result oNewRes = Result.Success;
			oResult = base.CheckChildrenInDatabase();

			if (Role != null)
			{
				oNewRes = Role.CheckInDatabase();
				if (!oNewRes.IsSuccess)
				{
					oResult = oResult.Add(new Result(2932002, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "Role")));
					oResult = oResult.Add(oNewRes);
				}
				else if (IsDirty("ROLEKEY") && !Role.IsEffective && Role.IsLoaded)
				{
					oResult = oResult.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "Role")));
				}
				else
				{
					Role = Role;
				}
			} 

			if (RoleParent != null)
			{
				oNewRes = RoleParent.CheckInDatabase();
				if (!oNewRes.IsSuccess)
				{
					oResult = oResult.Add(new Result(2932000, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "RoleParent")));
					oResult = oResult.Add(oNewRes);
				}
				else if (IsDirty("PARENT") && !RoleParent.IsEffective && RoleParent.IsLoaded)
				{
					oResult = oResult.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "RoleParent")));
				}
				else
				{
					RoleParent = RoleParent;
				}
			} 

			return oResult;
		}

		/// <summary>
		/// GetDataValue
		/// </summary>
		/// <param name="name">.</param>
		/// <returns></returns>
		public override object GetDataValue(string name)
		{
			object oValue = null;

			switch (name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _subRoleBaseData.ADDBY; // default return value
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _subRoleBaseData.ADDDTTM; // default return value
					break;
				case "MODBY":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _subRoleBaseData.MODBY; // default return value
					break;
				case "MODDTTM":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _subRoleBaseData.MODDTTM; // default return value
					break;
				case "PARENT":
					oValue = _subRoleBaseData.PARENT;
					break;
				case "ROLEKEY":
					oValue = _subRoleBaseData.ROLEKEY;
					break;
				default:
					oValue = base.GetDataValue(name);
					break;
			}
			return oValue;
		}

		/// <summary>
		/// SetDataValue
		/// </summary>
		/// <param name="name">.</param>
		/// <param name="value">.</param>
		/// <returns></returns>
		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;
			switch (name.ToUpper())
			{
				case "ADDBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is string)
					{
						if ((string)value != _subRoleBaseData.ADDBY)
						{
							_subRoleBaseData.SetDirty("ADDBY");
							_subRoleBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _subRoleBaseData.ADDBY);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("ADDBY");
						}
						else
						{
							_subRoleBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ADDDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != _subRoleBaseData.ADDDTTM)
						{
							_subRoleBaseData.SetDirty("ADDDTTM");
							_subRoleBaseData.ADDDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _subRoleBaseData.ADDDTTM);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("ADDDTTM");
						}
						else
						{
							_subRoleBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "MODBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is string)
					{
						if ((string)value != _subRoleBaseData.MODBY)
						{
							_subRoleBaseData.SetDirty("MODBY");
							_subRoleBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _subRoleBaseData.MODBY);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("MODBY");
						}
						else
						{
							_subRoleBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "MODDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != _subRoleBaseData.MODDTTM)
						{
							_subRoleBaseData.SetDirty("MODDTTM");
							_subRoleBaseData.MODDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _subRoleBaseData.MODDTTM);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("MODDTTM");
						}
						else
						{
							_subRoleBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "PARENT":
					if (value is int)
					{
						if ((int)value != _subRoleBaseData.PARENT)
						{
							_subRoleBaseData.SetDirty("PARENT");
							IsValid = false;
							IsLoaded = false;
							_subRoleBaseData.PARENT = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("PARENT", _subRoleBaseData.PARENT);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("PARENT");
						}
						else
						{
							_subRoleBaseData.SetNotNull("PARENT");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "ROLEKEY":
					if (value is int)
					{
						if ((int)value != _subRoleBaseData.ROLEKEY)
						{
							_subRoleBaseData.SetDirty("ROLEKEY");
							IsValid = false;
							IsLoaded = false;
							_subRoleBaseData.ROLEKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("ROLEKEY", _subRoleBaseData.ROLEKEY);
						}
						if (Component.IsEmptyValue(value))
						{
							_subRoleBaseData.SetNull("ROLEKEY");
						}
						else
						{
							_subRoleBaseData.SetNotNull("ROLEKEY");
						}
					}
					else
					{
						oResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				default:
					oResult = base.SetDataValue(name, value);
					break;
			}
			return oResult;
		}

		/// <summary>
		/// SetDefaultValues
		/// </summary>
		public override void SetDefaultValues()
		{
			_subRoleBaseData.ADDBY = NullDefault.StringDefault;
			_subRoleBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_subRoleBaseData.MODBY = NullDefault.StringDefault;
			_subRoleBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_subRoleBaseData.PARENT = NullDefault.IntDefault;
			_subRoleBaseData.ROLEKEY = NullDefault.IntDefault;
			base.SetDefaultValues();
		}

		/// <summary>
		/// GetFKRelationships
		/// </summary>
		/// <param name="oFKRelationships">Relations Pool</param>
		/// <returns>Result</returns>
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
		   Result oResult = Result.Success;

			if (!oFKRelationships.ContainsKey("FK_SUBROLES_11"))
			{
				CRelation oFKRelationship = new CRelation();
				oFKRelationship.Name = "FK_SUBROLES_1";
				oFKRelationship.FromProdFamAndTable = "Core.AccessControl.SUBROLES";
				oFKRelationship.FromKey = "ROLEKEY";
				oFKRelationship.ToProdFamAndTable = "Core.AccessControl.ACCESSROLES";
				oFKRelationship.ToKey = "ROLEKEY";
				oFKRelationship.CommonID = "Role";
				oFKRelationships.Add("FK_SUBROLES_11", oFKRelationship);
			}
			if (!oFKRelationships.ContainsKey("FK_SUBROLES_21"))
			{
				CRelation oFKRelationship = new CRelation();
				oFKRelationship.Name = "FK_SUBROLES_2";
				oFKRelationship.FromProdFamAndTable = "Core.AccessControl.SUBROLES";
				oFKRelationship.FromKey = "PARENT";
				oFKRelationship.ToProdFamAndTable = "Core.AccessControl.ACCESSROLES";
				oFKRelationship.ToKey = "ROLEKEY";
				oFKRelationship.CommonID = "RoleParent";
				oFKRelationships.Add("FK_SUBROLES_21", oFKRelationship);
			}
		    return oResult;
		}

		/// <summary>
		/// GetSchemaTable
		/// </summary>
		/// <param name="oTable">out SchemaTable instance</param>
		/// <returns>Result</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			if(m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = "SUBROLES";
						oTable.Owner = "Core_AccessControl";
						oTable.CommonID = "SubRole";
						oTable.ProductFamily = "Core.AccessControl";
						oTable.HasNullRec = false;
						oTable.Moniker = "Welririx.Core.AccessControl.SubRole";
						oTable.TableType = TableType.User;
			
						SchemaColumn oColumn = null;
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
						
						oColumn = new SchemaColumn(); 
						oColumn.Name = "PARENT";
						oColumn.CommonID = "RoleParent";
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
						oTable.PrimaryKeyColl.Add("PARENT");
						oTable.Columns.Add("PARENT", oColumn);
						m_SchemaTable = oTable;
					}
				}
			}
			oTable = m_SchemaTable;
			return oResult;
		}

		/// <summary>
		/// GetTheSchemaTable
		/// </summary>
		/// <param name="oTable">on return, will reference the SchemaTable</param>
		/// <returns>Result</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			oTable = null;

		   	oResult = GetSchemaTable(out oTable);
			if (oResult.IsSuccess)
			{
				oResult = this.AppendParentClassColumnsToSchema(ref oTable);
			}
			return oResult;
		}

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			return null;
		}

		/// <summary>
		/// end OVERRIDES
		/// </summary>
		#endregion

		#region Locking Controls

		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// end locking constrols
		/// </summary>
		#endregion

	}
	#endregion

} // end of Welririx.Core.AccessControl namespace
