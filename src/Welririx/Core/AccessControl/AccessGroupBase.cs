#pragma warning disable 1591

namespace Welririx.Core.AccessControl
{
	using System;
	using System.CodeDom.Compiler;
	using System.Runtime.Serialization;
	using Welririx.Core;
	using Welririx.Core.Attributes;
	using Welririx.Core.Business;
	using Welririx.Core.Data;

	/// <summary>
	/// Class that represents a single row in the AccessGroup table.
	/// </summary>
	[GeneratedCode("Northwind Labs - Civic Suite Rev 8.4.0.0", "8.4.0.0")]
	public abstract partial class AccessGroupBase : Component, IAccessGroupBase, ITransactable, IStateManager
	{
		/// <summary>
		/// Storage of static schema, since it is immutable.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		/// <summary>
		/// Lock for static variable.
		/// </summary>
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// The data store of this row.
		/// </summary>
		private AccessGroupBaseData _accessGroupBaseData = new AccessGroupBaseData();

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public AccessGroupBase()
		{
			// initialize private members
			m_sTableName = "ACCESSGROUPS";
			KeyColumns.Add(new DBRef(m_sTableName, "GROUPKEY"));
			ParentLinkages.Add(new DBParentLinkage("PARENTKEY", "GROUPKEY", "ACCESSGROUPS"));
	
			// initialize default values
			SetDefaultValues();
		}

		/// <summary>
		/// This constructor is needed for when the component is part of a serialized collection.
		/// </summary>
		/// <param name="info">The information needed for serialization.</param>
		/// <param name="context">The context under which serialization is occurring.</param>
		public AccessGroupBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// initialize private members
			m_sTableName = "ACCESSGROUPS";
			KeyColumns.Add(new DBRef(m_sTableName, "GROUPKEY"));
			ParentLinkages.Add(new DBParentLinkage("PARENTKEY", "GROUPKEY", "ACCESSGROUPS"));
	
			// initialize default values
			SetDefaultValues();
		}

		#endregion

		#region Collection Property

		/// <summary>
		/// Gets an AccessGroupCollection that contains all the AccessGroup(s) 
		/// which reference this row as a parent.
		/// </summary>
		public virtual IAccessGroupCollection AccessGroupFk1
		{
			get
			{
				IComponent oChild;
				Result oResult = GetChild("Welririx.Core.AccessControl.AccessGroupCollection", "AccessGroupFk1", out oChild);
				if (oResult[0].Code == Result.DEF_SUCCESS)
						((IAccessGroupCollectionBase)(IAccessGroupCollection)oChild).AccessGroupParent = _accessGroupBaseData.GROUPKEY;

				return (IAccessGroupCollection)oChild;
			}
		}

		#endregion

		#region Property Getters And Setters

		/// <summary>
		/// Gets or sets the _accessGroupBaseData.GROUPKEY.
		/// </summary>
		public virtual int AccessGroupKey
		{
			get
			{
				return _accessGroupBaseData.GROUPKEY;
			}
			set
			{
				bool bChanged = false;
				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.GROUPKEY != value)
				{
					_accessGroupBaseData.SetDirty("GROUPKEY");
					bNotifyImmediately = true;
					IsValid = false;
					IsLoaded = false;
					bChanged = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("GROUPKEY");
					_accessGroupBaseData.GROUPKEY = NullDefault.IntDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("GROUPKEY");
				_accessGroupBaseData.GROUPKEY = value;
				}

				if (bChanged)
				{
					NotifyParent();
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("GROUPKEY", _accessGroupBaseData.GROUPKEY);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.GROUPNAME.
		/// </summary>
		public virtual string AccessGroupName
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("GROUPNAME")) LoadByKey();

				return _accessGroupBaseData.GROUPNAME;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("GROUPNAME")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.GROUPNAME != value)
				{
					_accessGroupBaseData.SetDirty("GROUPNAME");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("GROUPNAME");
					_accessGroupBaseData.GROUPNAME = NullDefault.StringDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("GROUPNAME");
				_accessGroupBaseData.GROUPNAME = value;
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("GROUPNAME", _accessGroupBaseData.GROUPNAME);
				}
			}
		}


		#region Child Accessors
	
		/// <summary>
		/// Gets or sets the _accessGroupBaseData.PARENTKEY.
		/// </summary>
		public virtual IAccessGroup AccessGroupParent
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("PARENTKEY")) LoadByKey();
	
				Result oAccessGroupParentResult = null;
				IComponent oAccessGroupTmp = null;

				if (_accessGroupBaseData.PARENTKEY == NullDefault.IntDefault)
				{
					_accessGroupBaseData.PARENTKEY = 1;
					_accessGroupBaseData.SetNotNull("PARENTKEY");
				}

				oAccessGroupParentResult = GetChild
				(
						"Welririx.Core.AccessControl.AccessGroup",
						"AccessGroupParent",
						ref oAccessGroupTmp,
						true
				 );

				if (oAccessGroupParentResult[0].Code == Result.DEF_SUCCESS) 
				{
					((IAccessGroupBase)(IAccessGroup)oAccessGroupTmp).AccessGroupKey = _accessGroupBaseData.PARENTKEY;		
				}
				else if (oAccessGroupTmp != null) 
				{
					_accessGroupBaseData.PARENTKEY = ((IAccessGroupBase)(IAccessGroup)oAccessGroupTmp).AccessGroupKey;
					InternalOnPropertyChanged("PARENTKEY", _accessGroupBaseData.PARENTKEY);
				}

				return (IAccessGroup)oAccessGroupTmp;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("PARENTKEY")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (((value == null) && (_accessGroupBaseData.PARENTKEY != NullDefault.IntDefault)) ||
					((value != null) && (_accessGroupBaseData.PARENTKEY != ((IAccessGroupBase)value).AccessGroupKey)))
				{
					_accessGroupBaseData.SetDirty("PARENTKEY");
					bNotifyImmediately = true;
				}

				if ((value == null) || ((IAccessGroupBase)value).AccessGroupKey == 0)
				{
					RemoveChild("Welririx.Core.AccessControl.AccessGroup", "AccessGroupParent");
					_accessGroupBaseData.PARENTKEY = 1;
				}
				else
			{
					SetChild("Welririx.Core.AccessControl.AccessGroup", "AccessGroupParent", (IComponent)value);
					_accessGroupBaseData.PARENTKEY = ((IAccessGroupBase)value).AccessGroupKey;
				}

				_accessGroupBaseData.SetNotNull("PARENTKEY");

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("PARENTKEY", _accessGroupBaseData.PARENTKEY);
				}
			}
		}
		#endregion


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.DISPLAY.
		/// </summary>
		public virtual bool Display
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("DISPLAY")) LoadByKey();

				return _accessGroupBaseData.DISPLAY == "Y";
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("DISPLAY")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.DISPLAY != (value ? "Y" : "N"))
				{
					_accessGroupBaseData.SetDirty("DISPLAY");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("DISPLAY");
					_accessGroupBaseData.DISPLAY = "N";
				}
				else
			{
					_accessGroupBaseData.SetNotNull("DISPLAY");
				_accessGroupBaseData.DISPLAY = value ? "Y" : "N";
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("DISPLAY", _accessGroupBaseData.DISPLAY);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.HIVERSION.
		/// </summary>
		public virtual string HighVersion
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("HIVERSION")) LoadByKey();

				return _accessGroupBaseData.HIVERSION;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("HIVERSION")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.HIVERSION != value)
				{
					_accessGroupBaseData.SetDirty("HIVERSION");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("HIVERSION");
					_accessGroupBaseData.HIVERSION = NullDefault.StringDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("HIVERSION");
				_accessGroupBaseData.HIVERSION = value;
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("HIVERSION", _accessGroupBaseData.HIVERSION);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.ISVIRTUAL.
		/// </summary>
		public virtual bool IsVirtual
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("ISVIRTUAL")) LoadByKey();

				return _accessGroupBaseData.ISVIRTUAL == "Y";
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("ISVIRTUAL")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.ISVIRTUAL != (value ? "Y" : "N"))
				{
					_accessGroupBaseData.SetDirty("ISVIRTUAL");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("ISVIRTUAL");
					_accessGroupBaseData.ISVIRTUAL = "N";
				}
				else
			{
					_accessGroupBaseData.SetNotNull("ISVIRTUAL");
				_accessGroupBaseData.ISVIRTUAL = value ? "Y" : "N";
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("ISVIRTUAL", _accessGroupBaseData.ISVIRTUAL);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.LOVERSION.
		/// </summary>
		public virtual string LowVersion
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("LOVERSION")) LoadByKey();

				return _accessGroupBaseData.LOVERSION;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("LOVERSION")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.LOVERSION != value)
				{
					_accessGroupBaseData.SetDirty("LOVERSION");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("LOVERSION");
					_accessGroupBaseData.LOVERSION = NullDefault.StringDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("LOVERSION");
				_accessGroupBaseData.LOVERSION = value;
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("LOVERSION", _accessGroupBaseData.LOVERSION);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.SOURCEGRPKEY.
		/// </summary>
		public virtual int SourceGroupKey
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("SOURCEGRPKEY")) LoadByKey();

				return _accessGroupBaseData.SOURCEGRPKEY;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("SOURCEGRPKEY")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.SOURCEGRPKEY != value)
				{
					_accessGroupBaseData.SetDirty("SOURCEGRPKEY");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("SOURCEGRPKEY");
					_accessGroupBaseData.SOURCEGRPKEY = NullDefault.IntDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("SOURCEGRPKEY");
				_accessGroupBaseData.SOURCEGRPKEY = value;
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("SOURCEGRPKEY", _accessGroupBaseData.SOURCEGRPKEY);
				}
			}
		}


		/// <summary>
		/// Gets or sets the _accessGroupBaseData.SYSTEMLICENSE.
		/// </summary>
		public virtual string SystemLicenseCode
		{
			get
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("SYSTEMLICENSE")) LoadByKey();

				return _accessGroupBaseData.SYSTEMLICENSE;
			}
			set
			{
				// Auto-load only pre-fetches key-based columns.
				if (CanAutoLoad("SYSTEMLICENSE")) LoadByKey();

				bool bNotifyImmediately = false;

				// Check if the value changed.
				if (_accessGroupBaseData.SYSTEMLICENSE != value)
				{
					_accessGroupBaseData.SetDirty("SYSTEMLICENSE");
					bNotifyImmediately = true;
				}

				// Assign the value
				if (IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("SYSTEMLICENSE");
					_accessGroupBaseData.SYSTEMLICENSE = NullDefault.StringDefault;
				}
				else
			{
					_accessGroupBaseData.SetNotNull("SYSTEMLICENSE");
				_accessGroupBaseData.SYSTEMLICENSE = value;
				}

				// Notify property changed.
				if (bNotifyImmediately)
				{
					InternalOnPropertyChanged("SYSTEMLICENSE", _accessGroupBaseData.SYSTEMLICENSE);
				}
			}
		}


		#region Helper Properties
	
		/// <summary>
		/// Gets the SystemLicense for this component.
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}


		#endregion

		#endregion

		#region Methods

		#region Helper Methods
		
		/// <summary>
		/// Gets the underlying data store of this row.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Advanced)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _accessGroupBaseData;
			}
		}		

		/// <summary>
		/// Retrieved the required rules check.
		/// </summary>
		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			oResult = base.CheckAllRequired( ); 
                     
            
			if( IsNull( "GROUPKEY" ) && ComponentStatus != ComponentProcessStatus.New )
			{
				oResult = oResult.Add(new Result( 3457000L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "AccessGroupKey", "AccessGroup")));
			}
             
            
			if( IsNull( "GROUPNAME" ) )
			{
				oResult = oResult.Add(new Result( 3457001L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "AccessGroupName", "AccessGroup")));
			}
                         
			return oResult;
		}

		/// <summary>
		/// Perform in-database validation on child collections.
		/// </summary>
		/// <returns></returns>
		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result oTmpResult = Result.Success;

			oResult = base.CheckChildrenInDatabase();

			// Check the in-database status of the children.
			if (AccessGroupParent != null)
			{
				oTmpResult = ((IComponent)AccessGroupParent).CheckInDatabase();
				if (oTmpResult.IsSuccess == false)
				{
					oResult = oResult.Add(new Result(3457003L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "AccessGroupParent")));
					oResult = oResult.Add(oTmpResult);
				}
				else if (IsDirty("PARENTKEY") && (((IComponent)AccessGroupParent).IsEffective == false) && (((IReadOnlyComponent)AccessGroupParent).IsLoaded != false))
				{
					oResult = oResult.Add(new Result(2029L, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "AccessGroupParent")));
				}
                else
                {
                    AccessGroupParent = AccessGroupParent; 
                }
			}
					
			return oResult;					
		}

		/// <summary>
		/// Gets the column value based on case-insensitive name.
		/// </summary>
		/// <param name="name">The column name.</param>
		public override object GetDataValue(string name)
		{
			object oDataValue = null;
			switch (name.ToUpper())
			{
				case "ADDBY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.ADDBY;
					break;
				}
				case "ADDDTTM":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.ADDDTTM;
					break;
				}
				case "DISPLAY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.DISPLAY;
					break;
				}
				case "GROUPKEY":
				{
					oDataValue = _accessGroupBaseData.GROUPKEY;
					break;
				}
				case "GROUPNAME":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.GROUPNAME;
					break;
				}
				case "HIVERSION":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.HIVERSION;
					break;
				}
				case "ISVIRTUAL":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.ISVIRTUAL;
					break;
				}
				case "LOVERSION":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.LOVERSION;
					break;
				}
				case "MODBY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.MODBY;
					break;
				}
				case "MODDTTM":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.MODDTTM;
					break;
				}
				case "PARENTKEY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.PARENTKEY;
					break;
				}
				case "SOURCEGRPKEY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.SOURCEGRPKEY;
					break;
				}
				case "SYSTEMLICENSE":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();
					oDataValue = _accessGroupBaseData.SYSTEMLICENSE;
					break;
				}
				default:
				{
					oDataValue = base.GetDataValue(name);
					break;
				}
			}
			return oDataValue;
		}		

		/// <summary>
		/// This method returns the list of Foreign Key Relationships for this table.
		/// </summary>
		/// <param name="oFKRelationships">The RelationPool in which to place the FK relationships.</param>
		/// <returns>Success if call completes without error; Failure otherwise.</returns>
	public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;

			if( oFKRelationships.ContainsKey("FK_ACCESSGROUPS_11") )
				return oResult;

			CRelation oRelation;

			oRelation = new CRelation();
			oRelation.Name = "FK_ACCESSGROUPS_1";
			oRelation.FromProdFamAndTable = "Core.AccessControl.ACCESSGROUPS";
			oRelation.FromKey = "PARENTKEY";
			oRelation.ToProdFamAndTable = "Core.AccessControl.ACCESSGROUPS";
			oRelation.ToKey = "GROUPKEY";
			oRelation.CommonID = "AccessGroupFk1";
			oFKRelationships.Add( "FK_ACCESSGROUPS_11", oRelation); 

			return oResult;
		}

		/// <summary>
		/// This method returns the schema information for this table.
		/// </summary>
		/// <param name="oTable">The schema of the table.</param>
		/// <returns>Success if call completes without error; Failure otherwise.</returns>
		/// <remarks>This method is static to avoid a reflection invocation/call stack frame.</remarks>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			// Use double-check locking to ensure only one instance of this static object is created.
			if (m_SchemaTable == null)
			{
				// Lock to synchronize static data member access.
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
							oTable.Name = "ACCESSGROUPS";
							oTable.Owner = "Core_AccessControl";
							oTable.CommonID = "AccessGroup";
							oTable.ProductFamily = "Core.AccessControl";
							oTable.HasNullRec = true;
							oTable.Moniker = "Welririx.Core.AccessControl.AccessGroup";
							oTable.TableType = TableType.AccessGroup;
						
							SchemaColumn oSchemaColumn;
					
							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "GROUPKEY";
							oSchemaColumn.CommonID = "AccessGroupKey";
							oSchemaColumn.DataType = "I";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 0;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = false;
							oSchemaColumn.Key = "PRIMARY";
						oSchemaColumn.RefTable = "ZEQ_ACCESSGROUPS";
							oTable.PrimaryKeyColl.Add("GROUPKEY");
							oTable.Columns.Add("GROUPKEY", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "GROUPNAME";
							oSchemaColumn.CommonID = "AccessGroupName";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 70;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = false;
							oTable.Columns.Add("GROUPNAME", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "PARENTKEY";
							oSchemaColumn.CommonID = "AccessGroupParent";
							oSchemaColumn.DataType = "I";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 0;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "1";
							oSchemaColumn.HasCheckConstraint = false;
						oSchemaColumn.FKey = "Core.AccessControl.ACCESSGROUPS";
						oSchemaColumn.FKeyAsCommonID = "Core.AccessControl.AccessGroup";
						oSchemaColumn.FKeyColName = "GROUPKEY";
							oTable.Columns.Add("PARENTKEY", oSchemaColumn);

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
							oTable.Columns.Add("ADDBY", oSchemaColumn);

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
							oTable.Columns.Add("ADDDTTM", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "DISPLAY";
							oSchemaColumn.CommonID = "Display";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 1;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "Y";
							oSchemaColumn.HasCheckConstraint = true;
							oTable.Columns.Add("DISPLAY", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "HIVERSION";
							oSchemaColumn.CommonID = "HighVersion";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 10;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = false;
							oTable.Columns.Add("HIVERSION", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "ISVIRTUAL";
							oSchemaColumn.CommonID = "IsVirtual";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 1;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = true;
							oTable.Columns.Add("ISVIRTUAL", oSchemaColumn);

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
							oTable.Columns.Add("MODBY", oSchemaColumn);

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
							oTable.Columns.Add("MODDTTM", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "LOVERSION";
							oSchemaColumn.CommonID = "LowVersion";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 10;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = false;
							oTable.Columns.Add("LOVERSION", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "SOURCEGRPKEY";
							oSchemaColumn.CommonID = "SourceGroupKey";
							oSchemaColumn.DataType = "I";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 0;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "1";
							oSchemaColumn.HasCheckConstraint = false;
							oTable.Columns.Add("SOURCEGRPKEY", oSchemaColumn);

							oSchemaColumn = new SchemaColumn();
							oSchemaColumn.Name = "SYSTEMLICENSE";
							oSchemaColumn.CommonID = "SystemLicenseCode";
							oSchemaColumn.DataType = "V";
							oSchemaColumn.ParentObject = oTable;
							oSchemaColumn.Length = 500;
							oSchemaColumn.UseSearchOrder = 0;
							oSchemaColumn.ShowSearchOrder = 0;
							oSchemaColumn.DefaultValue = "";
							oSchemaColumn.HasCheckConstraint = false;
							oTable.Columns.Add("SYSTEMLICENSE", oSchemaColumn);

						// Set the static variable last, to ensure that no-one uses the variable before 
						// it is fully constructed.
						m_SchemaTable = oTable;
					}
				}
			}

			oTable = m_SchemaTable;
			return oResult;
		}

		/// <summary>
		/// Gets the table name of the collection for the specified common id.
		/// </summary>
		/// <param name="sFKCommonID">The fk common id of the collection.</param>
		/// <returns>Returns the table name.
		///          Returns null if there is no collection for the specified common id.</returns>
	public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			if( sFKCommonID.CompareTo("AccessGroupFk1") == 0 )
				return "Core.AccessControl.AccessGroup";
			return null;
		}

		/// <summary>
		/// Get the schema table.
		/// This method enforces data consistency.
		/// </summary>
		/// <param name="oTable">Out parameter for the schema.</param>
		/// <returns>A Result object.</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			oTable = null;

			oResult = AccessGroupBase.GetSchemaTable(out oTable);
			if (oResult.IsSuccess)
				oResult = AppendParentClassColumnsToSchema(ref oTable);

			return oResult;
		}
	
		/// <summary>
		/// Sets a column based on its name.
		/// </summary>
		/// <param name="name">Name of the column.</param>
		/// <param name="value">Value of the column.</param>
		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;
			switch (name.ToUpper())
			{
				case "ADDBY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.ADDBY)
						{
							_accessGroupBaseData.SetDirty("ADDBY");
							_accessGroupBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _accessGroupBaseData.ADDBY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("ADDBY");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("ADDBY");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "ADDDTTM":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is DateTime)
					{
						if ((DateTime)value != _accessGroupBaseData.ADDDTTM)
						{
							_accessGroupBaseData.SetDirty("ADDDTTM");
							_accessGroupBaseData.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _accessGroupBaseData.ADDDTTM);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("ADDDTTM");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("ADDDTTM");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
                    break;
				}
				case "DISPLAY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.DISPLAY)
						{
							_accessGroupBaseData.SetDirty("DISPLAY");
							_accessGroupBaseData.DISPLAY = (string)value;
							InternalOnPropertyChanged("DISPLAY", _accessGroupBaseData.DISPLAY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("DISPLAY");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("DISPLAY");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "GROUPKEY":
				{
					if (value is int)
					{
						if ((int)value != _accessGroupBaseData.GROUPKEY)
						{
							_accessGroupBaseData.SetDirty("GROUPKEY");
							IsValid = false;
							IsLoaded = false;
							_accessGroupBaseData.GROUPKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("GROUPKEY", _accessGroupBaseData.GROUPKEY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("GROUPKEY");
						}
						else
						{
							_accessGroupBaseData.SetNotNull("GROUPKEY");
                        }
                        break;
                    }
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    break;
				}
				case "GROUPNAME":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.GROUPNAME)
						{
							_accessGroupBaseData.SetDirty("GROUPNAME");
							_accessGroupBaseData.GROUPNAME = (string)value;
							InternalOnPropertyChanged("GROUPNAME", _accessGroupBaseData.GROUPNAME);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("GROUPNAME");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("GROUPNAME");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "HIVERSION":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.HIVERSION)
						{
							_accessGroupBaseData.SetDirty("HIVERSION");
							_accessGroupBaseData.HIVERSION = (string)value;
							InternalOnPropertyChanged("HIVERSION", _accessGroupBaseData.HIVERSION);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("HIVERSION");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("HIVERSION");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "ISVIRTUAL":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.ISVIRTUAL)
						{
							_accessGroupBaseData.SetDirty("ISVIRTUAL");
							_accessGroupBaseData.ISVIRTUAL = (string)value;
							InternalOnPropertyChanged("ISVIRTUAL", _accessGroupBaseData.ISVIRTUAL);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("ISVIRTUAL");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("ISVIRTUAL");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "LOVERSION":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.LOVERSION)
						{
							_accessGroupBaseData.SetDirty("LOVERSION");
							_accessGroupBaseData.LOVERSION = (string)value;
							InternalOnPropertyChanged("LOVERSION", _accessGroupBaseData.LOVERSION);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("LOVERSION");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("LOVERSION");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "MODBY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.MODBY)
						{
							_accessGroupBaseData.SetDirty("MODBY");
							_accessGroupBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _accessGroupBaseData.MODBY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("MODBY");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("MODBY");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				case "MODDTTM":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is DateTime)
					{
						if ((DateTime)value != _accessGroupBaseData.MODDTTM)
						{
							_accessGroupBaseData.SetDirty("MODDTTM");
							_accessGroupBaseData.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _accessGroupBaseData.MODDTTM);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("MODDTTM");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("MODDTTM");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
                    break;
				}
				case "PARENTKEY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is int)
					{
						if ((int)value != _accessGroupBaseData.PARENTKEY)
						{
							_accessGroupBaseData.SetDirty("PARENTKEY");
							_accessGroupBaseData.PARENTKEY = (int)value;
							InternalOnPropertyChanged("PARENTKEY", _accessGroupBaseData.PARENTKEY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("PARENTKEY");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("PARENTKEY");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    break;
				}
				case "SOURCEGRPKEY":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is int)
					{
						if ((int)value != _accessGroupBaseData.SOURCEGRPKEY)
						{
							_accessGroupBaseData.SetDirty("SOURCEGRPKEY");
							_accessGroupBaseData.SOURCEGRPKEY = (int)value;
							InternalOnPropertyChanged("SOURCEGRPKEY", _accessGroupBaseData.SOURCEGRPKEY);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("SOURCEGRPKEY");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("SOURCEGRPKEY");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    break;
				}
				case "SYSTEMLICENSE":
				{
					// Auto-load only pre-fetches key-based columns.
					if (CanAutoLoad(name)) LoadByKey();

					if (value is string)
					{
						if ((string)value != _accessGroupBaseData.SYSTEMLICENSE)
						{
							_accessGroupBaseData.SetDirty("SYSTEMLICENSE");
							_accessGroupBaseData.SYSTEMLICENSE = (string)value;
							InternalOnPropertyChanged("SYSTEMLICENSE", _accessGroupBaseData.SYSTEMLICENSE);
						}

						if (IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("SYSTEMLICENSE");
                            break;
						}
					
						_accessGroupBaseData.SetNotNull("SYSTEMLICENSE");
                        break;
					}
					
					oResult = new Result(28011L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    break;
				}
				default:
				{
					oResult = base.SetDataValue(name, value);
					break;
				}
			}
			return oResult;
		}

		/// <summary>
		/// Initializes the ObjData class with default values as defined on the server.
		/// </summary>
		public override void SetDefaultValues()
		{
				_accessGroupBaseData.ADDBY = NullDefault.StringDefault;
				_accessGroupBaseData.ADDDTTM = NullDefault.DateTimeDefault;
				_accessGroupBaseData.DISPLAY = "Y";
				_accessGroupBaseData.GROUPKEY = NullDefault.IntDefault;
				_accessGroupBaseData.GROUPNAME = NullDefault.StringDefault;
				_accessGroupBaseData.HIVERSION = NullDefault.StringDefault;
				_accessGroupBaseData.ISVIRTUAL = NullDefault.StringDefault;
				_accessGroupBaseData.LOVERSION = NullDefault.StringDefault;
				_accessGroupBaseData.MODBY = NullDefault.StringDefault;
				_accessGroupBaseData.MODDTTM = NullDefault.DateTimeDefault;
				_accessGroupBaseData.PARENTKEY = NullDefault.IntDefault;
				_accessGroupBaseData.SOURCEGRPKEY = 1;
				_accessGroupBaseData.SYSTEMLICENSE = NullDefault.StringDefault;
			base.SetDefaultValues();
		}

		#endregion

		#endregion

        #region Underlying Data Store

		/// <summary>
		/// Contains all protected data store fields
		/// </summary>
		[GeneratedCode("Northwind Labs - Civic Suite Rev 8.4.0.0", "8.4.0.0")]
		public class AccessGroupBaseData : ComponentData<AccessGroupBaseData>
		{
						public string ADDBY;
			
						public DateTime ADDDTTM;
			
						public string DISPLAY;
			
						public int GROUPKEY;
			
						public string GROUPNAME;
			
						public string HIVERSION;
			
						public string ISVIRTUAL;
			
						public string LOVERSION;
			
						public string MODBY;
			
						public DateTime MODDTTM;
			
						public int PARENTKEY;
			
						public int SOURCEGRPKEY;
			
						public string SYSTEMLICENSE;
			/// <summary>
			/// Constructor, passing column count to the base.
			/// </summary>
			public AccessGroupBaseData() : base(13)
			{
			}

            /// <summary>
            /// Given a name, return the relative ordinal of the respective column within the row.
            /// </summary>
            /// <param name="name">Case-insensitive name</param>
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
                    case "DISPLAY":
                        iIndex = 2;
                        break;
                    case "GROUPKEY":
                        iIndex = 3;
                        break;
                    case "GROUPNAME":
                        iIndex = 4;
                        break;
                    case "HIVERSION":
                        iIndex = 5;
                        break;
                    case "ISVIRTUAL":
                        iIndex = 6;
                        break;
                    case "LOVERSION":
                        iIndex = 7;
                        break;
                    case "MODBY":
                        iIndex = 8;
                        break;
                    case "MODDTTM":
                        iIndex = 9;
                        break;
                    case "PARENTKEY":
                        iIndex = 10;
                        break;
                    case "SOURCEGRPKEY":
                        iIndex = 11;
                        break;
                    case "SYSTEMLICENSE":
                        iIndex = 12;
                        break;
                }
                return iIndex;
            }

			protected override void Copy(AccessGroupBaseData from, AccessGroupBaseData to)
			{
					to.ADDBY = from.ADDBY;
					to.ADDDTTM = from.ADDDTTM;
					to.DISPLAY = from.DISPLAY;
					to.GROUPKEY = from.GROUPKEY;
					to.GROUPNAME = from.GROUPNAME;
					to.HIVERSION = from.HIVERSION;
					to.ISVIRTUAL = from.ISVIRTUAL;
					to.LOVERSION = from.LOVERSION;
					to.MODBY = from.MODBY;
					to.MODDTTM = from.MODDTTM;
					to.PARENTKEY = from.PARENTKEY;
					to.SOURCEGRPKEY = from.SOURCEGRPKEY;
					to.SYSTEMLICENSE = from.SYSTEMLICENSE;
			}
		}
        #endregion
    }
}
#pragma warning restore 1591
