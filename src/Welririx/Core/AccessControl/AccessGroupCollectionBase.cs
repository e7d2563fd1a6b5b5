using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Attributes;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// This class represents a Collection of <see cref="AccessGroup">AccessGroup</see> objects.
	///
	/// This class cannot be directly instantiated, allocate an <see cref="AccessGroupCollection">AccessGroupCollection</see> 
	///  class instead.
	/// </summary>
	[GeneratedCode("Example Solutions - Public Sector Rev 8.4.0.0", "8.4.0.0")]	
	public class AccessGroupCollectionBase : ComponentCollection, IAccessGroupCollectionBase
	{
		private AccessGroupBase.AccessGroupBaseData _accessGroupBaseData = new AccessGroupBase.AccessGroupBaseData();

		/// <summary>
		/// This constructor is provided for subclass usage only
		/// it will create an AccessGroupCollectionBase object instance.
		/// </summary>
		public AccessGroupCollectionBase() : base()
		{
			// We need to reset the default where clauses as these repeating nodes
			// have special where clauses not applicable to the generic entity.
			m_sTableName = "ACCESSGROUPS";
			KeyColumns.Add(new DBRef(m_sTableName,"GROUPKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PARENTKEY","GROUPKEY","ACCESSGROUPS"));
			SetDefaultValues();
		}

		/// <summary>
		/// Contructor required for all Serializable classes.
		/// </summary>
		/// <param name="info">Reference to the the SerializationInfo object.</param>
		/// <param name="context">Reference to the StreamingContext object.</param>
		public AccessGroupCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			m_sTableName = "ACCESSGROUPS";
			KeyColumns.Add(new DBRef(m_sTableName,"GROUPKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PARENTKEY","GROUPKEY","ACCESSGROUPS"));
			SetDefaultValues();
		}

		/// <summary>
		/// Specifies the repeater moniker for this collection.
		/// </summary>
		protected override string ChildMoniker
		{
			get { return "Welririx.Core.AccessControl.AccessGroup"; }
		}

		/// <summary>
		/// Specifies the unique access group key.
		/// To modify the value for a pre-existing object call LoadByKey to retrieve the component.
		/// To retrieve a unique value call AccessKeys().
		/// </summary>
		public virtual int AccessGroupKey
		{
			get { return _accessGroupBaseData.GROUPKEY;}

			set
			{
				// Create the event values
				bool bNotifyParent = false;
				bool internalChange = false;

				if ( _accessGroupBaseData.GROUPKEY != value )
				{
					_accessGroupBaseData.SetDirty("GROUPKEY");
					internalChange = true;
					IsValid = false;
					IsLoaded = false;
					bNotifyParent = true;
				}

				if (Component.IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("GROUPKEY");
					_accessGroupBaseData.GROUPKEY = NullDefault.IntDefault;
				}
				else
				{
					_accessGroupBaseData.SetNotNull("GROUPKEY");
					_accessGroupBaseData.GROUPKEY = value;
				}

				if (bNotifyParent)
				{
					NotifyParent();
				}

				if (internalChange)
				{
					InternalOnPropertyChanged("GROUPKEY", _accessGroupBaseData.GROUPKEY);
				}
			}
		}

		/// <summary>
		/// Specifies the parent access group.
		/// </summary>
		public virtual int AccessGroupParent
		{
			get 
			{ 
				if (CanAutoLoad("PARENTKEY"))
				{
					LoadByKey();
				}
			
				return _accessGroupBaseData.PARENTKEY;
			}

			set
			{
				if (CanAutoLoad("PARENTKEY"))
				{
					LoadByKey();
				}
			
				bool internalChange = false;

				if ( _accessGroupBaseData.PARENTKEY != value )
				{
					_accessGroupBaseData.SetDirty("PARENTKEY");
					internalChange = true;
				}

				if (Component.IsEmptyValue(value))
				{
					_accessGroupBaseData.SetNull("PARENTKEY");
					_accessGroupBaseData.PARENTKEY = NullDefault.IntDefault;
				}
				else
				{
					_accessGroupBaseData.SetNotNull("PARENTKEY");
					_accessGroupBaseData.PARENTKEY = value;
				}

				if (internalChange)
				{
					InternalOnPropertyChanged("PARENTKEY", _accessGroupBaseData.PARENTKEY);
				}
			}
		}

		/// <summary>
		/// Requests the underlying license validation routines determines
		/// if this object has been licensed for this system.
		/// </summary>
		public override string SystemLicense
		{
			get{ return "";}
		}

		/// <summary>
		/// Specifies the underlying data storage container.  This container holds the
		/// runtime data of this object.
		/// </summary>
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Private)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _accessGroupBaseData;
			}
		}

		/// <summary>
		/// Retrieves the specified data value from the collection - based on the name parameter
		/// passed.  this value is mapped to the actual database query.
		/// </summary>
		/// <param name="name">The name of the the attribute to be retrieved.</param>
		/// <returns>The value of the attribute.</returns>
		/// <remarks>
		/// This method is considered dangerous because it does not determine valid attributes.
		/// </remarks>
		public override object GetDataValue(string name)
		{
			object ret;

			switch( name.ToUpper() )
			{
				case "GROUPKEY":
				{
					ret = _accessGroupBaseData.GROUPKEY;
					break;
				}
				case "PARENTKEY":
				{
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
				
					ret = _accessGroupBaseData.PARENTKEY;
					break;
				}
				default:
				{
					ret = base.GetDataValue(name);
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Retrieves the SchemaTable for the underlying data store.
		/// </summary>
		/// <param name="oTable">Recieves a reference to the underlying data store schema table.</param>
		/// <returns>The operation result.</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return AccessGroupBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Retrieves the SchemaTable for the underlying data store.
		/// </summary>
		/// <param name="oTable">Recieves a reference to the underlying data store schema table.</param>
		/// <returns>The operation result.</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return AccessGroupBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets the specified data value from the component - based on the name parameter
		/// passed.  this value is mapped to the actual database query.
		/// </summary>
		/// <param name="name">The name of the the attribute to be set.</param>
		/// <param name="value">The value for the attribute.</param>
		/// <returns>The result of the operation.</returns>
		/// <remarks>
		/// This method is considered dangerous because it does not verify valid attribute inputs.
		/// </remarks>
		public override Result SetDataValue(string name, object value)
		{
			Result ret = Result.Success; // set a valid state as an initial assumption

			switch( name.ToUpper() )
			{
				case "GROUPKEY":
				{
					if (value is int)
					{
						if ((int)value != _accessGroupBaseData.GROUPKEY )
						{
							_accessGroupBaseData.SetDirty("GROUPKEY");
							IsValid = false;
							IsLoaded = false;
							_accessGroupBaseData.GROUPKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("GROUPKEY", _accessGroupBaseData.GROUPKEY);
						}

						if (Component.IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("GROUPKEY");
						}
						else
						{
							_accessGroupBaseData.SetNotNull("GROUPKEY");
						}

					}
					else
					{
						ret = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}

					break;
				}
				case "PARENTKEY":
				{
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
				
					if (value is int)
					{
						if ((int)value != _accessGroupBaseData.PARENTKEY )
						{
							_accessGroupBaseData.SetDirty("PARENTKEY");
							_accessGroupBaseData.PARENTKEY = (int)value;
							InternalOnPropertyChanged("PARENTKEY", _accessGroupBaseData.PARENTKEY);
						}

						if (Component.IsEmptyValue(value))
						{
							_accessGroupBaseData.SetNull("PARENTKEY");
						}
						else
						{
							_accessGroupBaseData.SetNotNull("PARENTKEY");
						}

					}
					else
					{
						ret = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}

					break;
				}
				default:
				{
					ret = base.SetDataValue(name, value);

					break;
				}
			}	

			return ret;
		}

		/// <summary>
		/// Explicitely sets default values for all user defined data fields.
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
	}
}
