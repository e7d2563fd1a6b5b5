namespace Welririx.Core.AccessControl
{
	using System;
		using Welririx.Core;
		using Welririx.Core.Data;
		using Welririx.UnicodeTransformations;
	using log4net;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Example Vendor - Example Suite Rev 8.4.0.0","8.4.0.0")]
	public abstract class AccessRoleBase:Welririx.Core.Business.Component, IAccessRoleBase{

	#region Constructors
		public AccessRoleBase()
		{
			this.m_sTableName = "ACCESSROLES";

			this.KeyColumns.Add( new Welririx.Core.Data.DBRef(this.m_sTableName, "ROLEKEY") );
			this.SetDefaultValues();
		}


		public AccessRoleBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):
			base(info, context)
		{
			this.m_sTableName = "ACCESSROLES";

			this.KeyColumns.Add( new Welririx.Core.Data.DBRef(this.m_sTableName, "ROLEKEY") );
			this.SetDefaultValues();
		}

	#endregion


	#region Public Instance Properties

		public virtual Welririx.Mobile.IDataSelectionCollection DataSelectionForeignKey_RoleKey
		{
			get
			{
				Welririx.Core.Business.IComponent child;
				Welririx.Core.Result result = base.GetChild("Welririx.Mobile.DataSelectionCollection", "DataSelectionForeignKey_RoleKey", out child);
				if (result[0].Code == Welririx.Core.Result.DEF_SUCCESS)
				{
					((Welririx.Mobile.IDataSelectionCollectionBase)((Welririx.Mobile.IDataSelectionCollection)(child))).AccessRole = this._accessRoleBaseData.ROLEKEY;
				}
				return (Welririx.Mobile.IDataSelectionCollection) child;
			}
		}

		public virtual Welririx.Core.RoleBasedFilters.IRoleBasedTableFilterRoleCollection Role
		{
			get
			{
				Welririx.Core.Business.IComponent child;
				Welririx.Core.Result result = base.GetChild("Welririx.Core.RoleBasedFilters.RoleBasedTableFilterRoleCollection", "Role", out child);
				if (result[0].Code == Welririx.Core.Result.DEF_SUCCESS)
				{
					((Welririx.Core.RoleBasedFilters.IRoleBasedTableFilterRoleCollectionBase)((Welririx.Core.RoleBasedFilters.IRoleBasedTableFilterRoleCollection)(child))).AccessRole = this._accessRoleBaseData.ROLEKEY;
				}
				return (Welririx.Core.RoleBasedFilters.IRoleBasedTableFilterRoleCollection) child;
			}
		}

		public virtual string RoleDescription
		{
			get
			{
				if (this.CanAutoLoad("ROLEDESC"))
				{
					this.LoadByKey();
				}
				return this._accessRoleBaseData.ROLEDESC;
			}
			set
			{
				if (this.CanAutoLoad("ROLEDESC"))
				{
					this.LoadByKey();
				}
				bool changed = false;
				if (this._accessRoleBaseData.ROLEDESC != value)
				{
					this._accessRoleBaseData.SetDirty("ROLEDESC");
					changed = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					this._accessRoleBaseData.SetNull("ROLEDESC");
					this._accessRoleBaseData.ROLEDESC = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					this._accessRoleBaseData.SetNotNull("ROLEDESC");
					this._accessRoleBaseData.ROLEDESC = value;
				}
				if (changed)
				{
					this.InternalOnPropertyChanged("ROLEDESC", this._accessRoleBaseData.ROLEDESC);
				}
			}
		}

		public virtual int RoleKey
		{
			get
			{
				return this._accessRoleBaseData.ROLEKEY;
			}
			set
			{
				bool changed = false;
				bool valueChanged = false;
				if (this._accessRoleBaseData.ROLEKEY != value)
				{
					this._accessRoleBaseData.SetDirty("ROLEKEY");
					valueChanged = true;
					base.IsValid = false;
					base.IsLoaded = false;
					changed = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					this._accessRoleBaseData.SetNull("ROLEKEY");
					this._accessRoleBaseData.ROLEKEY = Welririx.Core.Business.NullDefault.IntDefault;
				}
				else
				{
					this._accessRoleBaseData.SetNotNull("ROLEKEY");
					this._accessRoleBaseData.ROLEKEY = value;
				}
				if (changed)
				{
					base.NotifyParent();
				}
				if (valueChanged)
				{
					this.InternalOnPropertyChanged("ROLEKEY", this._accessRoleBaseData.ROLEKEY);
				}
			}
		}

		public virtual string RoleName
		{
			get
			{
				if (this.CanAutoLoad("ROLENAME"))
				{
					this.LoadByKey();
				}
				return this._accessRoleBaseData.ROLENAME;
			}
			set
			{
				if (this.CanAutoLoad("ROLENAME"))
				{
					this.LoadByKey();
				}
				bool changed = false;
				if (this._accessRoleBaseData.ROLENAME != value)
				{
					this._accessRoleBaseData.SetDirty("ROLENAME");
					changed = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					this._accessRoleBaseData.SetNull("ROLENAME");
					this._accessRoleBaseData.ROLENAME = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					this._accessRoleBaseData.SetNotNull("ROLENAME");
					this._accessRoleBaseData.ROLENAME = value;
				}
				if (changed)
				{
					this.InternalOnPropertyChanged("ROLENAME", this._accessRoleBaseData.ROLENAME);
				}
			}
		}

		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.NonSerializable)]
		public override Welririx.Core.Business.IComponentData UnderlyingDataStore
		{
			get
			{
				return this._accessRoleBaseData;
			}
		}

	#endregion


	#region Protected Instance Methods

		protected override Welririx.Core.Result CheckAllRequired()
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			res = base.CheckAllRequired();
			if (this.IsNull("ROLEKEY") && this.ComponentStatus != Welririx.Core.Data.ComponentProcessStatus.Add)
			{
				res = res.Add(new Welririx.Core.Result(2930000, Welririx.Core.ResultSeverity.Fatal, this.LoadLocalString("Component_ErrorRequired", new string[]{ "RoleKey", "AccessRole" })));
			}
			return res;
		}

		protected override Welririx.Core.Result CheckChildrenInDatabase()
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			res = base.CheckChildrenInDatabase();
			return res;
		}

		/// <summary>Get the value of one of the Component's properties, given its name
		/// </summary>
		public override object GetDataValue(string name)
		{
			object ret = null;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.ADDDTTM;
					break;
				case "MODBY":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.MODBY;
					break;
				case "MODDTTM":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.MODDTTM;
					break;
				case "ROLEDESC":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.ROLEDESC;
					break;
				case "ROLEKEY":
					ret = this._accessRoleBaseData.ROLEKEY;
					break;
				case "ROLENAME":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					ret = this._accessRoleBaseData.ROLENAME;
					break;
				default:
					ret = base.GetDataValue(name);
					break;
			}
			return ret;
		}


		public static Welririx.Core.Result GetFKRelationships (ref Welririx.Core.Data.RelationPool oFKRelationships) 
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			return res;
		} 



		public static Welririx.Core.Result GetSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			if (m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new Welririx.Core.Data.SchemaTable();
						oTable.Name = "ACCESSROLES";
						oTable.Owner = "Core_AccessControl";
						oTable.CommonID = "AccessRole";
						oTable.ProductFamily = "Core.AccessControl";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.AccessControl.AccessRole";
						oTable.TableType = Welririx.Core.Data.TableType.Master;

						Welririx.Core.Data.SchemaColumn schemaCol;
						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "ADDBY";
						schemaCol.CommonID = "AddedBy";
						schemaCol.DataType = "V";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 30;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "ADDDTTM";
						schemaCol.CommonID = "AddedDateTime";
						schemaCol.DataType = "T";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 0;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "GETDATE()";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "MODBY";
						schemaCol.CommonID = "LastModifiedBy";
						schemaCol.DataType = "V";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 30;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "MODDTTM";
						schemaCol.CommonID = "LastModifiedDateTime";
						schemaCol.DataType = "T";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 0;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "ROLEDESC";
						schemaCol.CommonID = "RoleDescription";
						schemaCol.DataType = "V";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 300;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("ROLEDESC",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "ROLEKEY";
						schemaCol.CommonID = "RoleKey";
						schemaCol.DataType = "I";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 0;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						schemaCol.Key = "PRIMARY";
						schemaCol.RefTable = "ZEQ_ACCESSROLES";
						oTable.PrimaryKeyColl.Add("ROLEKEY");
						oTable.Columns.Add("ROLEKEY",schemaCol);

						schemaCol = new Welririx.Core.Data.SchemaColumn();
						schemaCol.Name = "ROLENAME";
						schemaCol.CommonID = "RoleName";
						schemaCol.DataType = "V";
						schemaCol.ParentObject = oTable;
						schemaCol.Length = 20;
						schemaCol.UseSearchOrder = 0;
						schemaCol.ShowSearchOrder = 0;
						schemaCol.DefaultValue = "";
						schemaCol.HasCheckConstraint = false;
						oTable.Columns.Add("ROLENAME",schemaCol);

						m_SchemaTable = oTable;
					}
				}
			}
			oTable = m_SchemaTable;
			return res;
		}

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			if (sFKCommonID.CompareTo("DataSelectionForeignKey_RoleKey")==0)
			{
				return "Mobile.DataSelection";
			}
			if (sFKCommonID.CompareTo("Role")==0)
			{
				return "Core.RoleBasedFilters.RoleBasedTableFilterRole";
			}
			return null;
		}

		protected override Welririx.Core.Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			oTable = null;
			res = AccessRoleBase.GetSchemaTable(out oTable);
			if (res.IsSuccess)
			{
				res = this.AppendParentClassColumnsToSchema(ref oTable);
			}
			return res;
		}

		/// <summary>Set the value of one of the Component's properties, given its name
		/// </summary>
		public override Welririx.Core.Result SetDataValue(string name, object value)
		{
			Welririx.Core.Result res = Welririx.Core.Result.Success;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is string)
					{
						if ((string)value != this._accessRoleBaseData.ADDBY)
						{
							this._accessRoleBaseData.SetDirty("ADDBY");
							this._accessRoleBaseData.ADDBY = (string)value;
							this.InternalOnPropertyChanged("ADDBY", this._accessRoleBaseData.ADDBY);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("ADDBY");
							this._accessRoleBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.String", Convert.ToString(value) }));
					}
					break;
				case "ADDDTTM":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != this._accessRoleBaseData.ADDDTTM)
						{
							this._accessRoleBaseData.SetDirty("ADDDTTM");
							this._accessRoleBaseData.ADDDTTM = (System.DateTime)value;
							this.InternalOnPropertyChanged("ADDDTTM", this._accessRoleBaseData.ADDDTTM);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("ADDDTTM");
							this._accessRoleBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.DateTime", Convert.ToString(value) }));
					}
					break;
				case "MODBY":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is string)
					{
						if ((string)value != this._accessRoleBaseData.MODBY)
						{
							this._accessRoleBaseData.SetDirty("MODBY");
							this._accessRoleBaseData.MODBY = (string)value;
							this.InternalOnPropertyChanged("MODBY", this._accessRoleBaseData.MODBY);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("MODBY");
							this._accessRoleBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.String", Convert.ToString(value) }));
					}
					break;
				case "MODDTTM":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != this._accessRoleBaseData.MODDTTM)
						{
							this._accessRoleBaseData.SetDirty("MODDTTM");
							this._accessRoleBaseData.MODDTTM = (System.DateTime)value;
							this.InternalOnPropertyChanged("MODDTTM", this._accessRoleBaseData.MODDTTM);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("MODDTTM");
							this._accessRoleBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.DateTime", Convert.ToString(value) }));
					}
					break;
				case "ROLEDESC":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is string)
					{
						if ((string)value != this._accessRoleBaseData.ROLEDESC)
						{
							this._accessRoleBaseData.SetDirty("ROLEDESC");
							this._accessRoleBaseData.ROLEDESC = (string)value;
							this.InternalOnPropertyChanged("ROLEDESC", this._accessRoleBaseData.ROLEDESC);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("ROLEDESC");
							this._accessRoleBaseData.ROLEDESC = Welririx.Core.Business.NullDefault.StringDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("ROLEDESC");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.String", Convert.ToString(value) }));
					}
					break;
				case "ROLEKEY":
					if (value is int)
					{
						if ((int)value != this._accessRoleBaseData.ROLEKEY)
						{
							this._accessRoleBaseData.SetDirty("ROLEKEY");
							base.IsValid = false;
							base.IsLoaded = false;
							this._accessRoleBaseData.ROLEKEY = (int)value;
							base.NotifyParent();
							this.InternalOnPropertyChanged("ROLEKEY", this._accessRoleBaseData.ROLEKEY);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("ROLEKEY");
							this._accessRoleBaseData.ROLEKEY = Welririx.Core.Business.NullDefault.IntDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("ROLEKEY");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.Int32", Convert.ToString(value) }));
					}
					break;
				case "ROLENAME":
					if (this.CanAutoLoad(name)) {this.LoadByKey();}
					if (value is string)
					{
						if ((string)value != this._accessRoleBaseData.ROLENAME)
						{
							this._accessRoleBaseData.SetDirty("ROLENAME");
							this._accessRoleBaseData.ROLENAME = (string)value;
							this.InternalOnPropertyChanged("ROLENAME", this._accessRoleBaseData.ROLENAME);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
						{
							this._accessRoleBaseData.SetNull("ROLENAME");
							this._accessRoleBaseData.ROLENAME = Welririx.Core.Business.NullDefault.StringDefault;
						}
						else
						{
							this._accessRoleBaseData.SetNotNull("ROLENAME");
						}
					}
					else
					{
						res = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{ name, "System.String", Convert.ToString(value) }));
					}
					break;
				default:
					res = base.SetDataValue(name, value);
					break;
			}
			return res;
		}

		public override void SetDefaultValues()
		{
			this._accessRoleBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
			this._accessRoleBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			this._accessRoleBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
			this._accessRoleBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			this._accessRoleBaseData.ROLEDESC = Welririx.Core.Business.NullDefault.StringDefault;
			this._accessRoleBaseData.ROLEKEY = Welririx.Core.Business.NullDefault.IntDefault;
			this._accessRoleBaseData.ROLENAME = Welririx.Core.Business.NullDefault.StringDefault;

			base.SetDefaultValues();
		}

	#endregion


	#region Member Variables
		protected static Welririx.Core.Data.SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();
		private AccessRoleBaseData _accessRoleBaseData = new AccessRoleBaseData();
	#endregion


		/// <summary>Holder of the data associated with a Component
		///</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Example Vendor - Example Suite Rev 8.4.0.0","8.4.0.0")]
		public class AccessRoleBaseData : Welririx.Core.Business.ComponentData<AccessRoleBaseData>
		{
				public string ADDBY;
				public System.DateTime ADDDTTM;
				public string MODBY;
				public System.DateTime MODDTTM;
				public string ROLEDESC;
				public int ROLEKEY;
				public string ROLENAME;
			public AccessRoleBaseData()
					: base(7)
			{
			}

			// {ADDBY,ADDDTTM,MODBY,MODDTTM,ROLEDESC,ROLEKEY,ROLENAME}
			public override int GetColumnIndex(string name)
			{
				int index = -1;
				switch (name.ToUpper())
				{
					case "ADDBY":
						index = 0;
						break;
					case "ADDDTTM":
						index = 1;
						break;
					case "MODBY":
						index = 2;
						break;
					case "MODDTTM":
						index = 3;
						break;
					case "ROLEDESC":
						index = 4;
						break;
					case "ROLEKEY":
						index = 5;
						break;
					case "ROLENAME":
						index = 6;
						break;
				}

				return index;
			}

			protected override void Copy(AccessRoleBase.AccessRoleBaseData from, AccessRoleBase.AccessRoleBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.ROLEDESC = from.ROLEDESC;
				to.ROLEKEY = from.ROLEKEY;
				to.ROLENAME = from.ROLENAME;
			}
		}
	}

}
