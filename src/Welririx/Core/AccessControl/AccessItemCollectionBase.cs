using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Attributes;
using System.Collections;
using Welririx.Core.AccessControl;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// The AccessItemCollectionBase class is the base class for all business collection classes with the name of AccessItemCollection.
	/// The entity name is AccessItem used in AccessItemCollection. 
	/// <par>
	/// <b>Note: </b>The AccessItemCollectionBase class is not thread-safe.
	/// </par>
	/// </summary>
	[
	GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")
	]
	public class AccessItemCollectionBase : Welririx.Core.Business.ComponentCollection, IAccessItemCollectionBase, IPager, ICollection, IEnumerable, IListSource
	{
		#region Instance variables
		
		/// <summary>
		/// The one data holder for this collection's own values; UnderlyingDataStore returns this
		/// same instance, so the properties and the data store always read and write the same
		/// fields.
		/// </summary>
		private AccessItemBase.AccessItemBaseData _accessItemBaseData = new AccessItemBase.AccessItemBaseData();
        #endregion
	
		#region Constructors
		
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessItemCollectionBase" />class.
        /// </summary>
		public AccessItemCollectionBase() : base()
		{
			// The table name must be assigned before the key column is added, because the DBRef is
			// built from m_sTableName; ACCESSID is the only key column.
			m_sTableName = "ACCESSITEMS";
			KeyColumns.Add(new DBRef(m_sTableName, "ACCESSID"));
					
			//Set the default values.
			SetDefaultValues();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessItemCollectionBase" />class.
        /// </summary>
		public AccessItemCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Keep this identical to the default constructor so that deserialized and newly
			// created collections end up with the same table, key column and defaults.
			m_sTableName = "ACCESSITEMS";
			KeyColumns.Add(new DBRef(m_sTableName, "ACCESSID"));

			//Set the default values.
			SetDefaultValues();
		}
		#endregion

		/// <summary>
		/// Overridable. Used to get to a line moniker of the line-collection
		/// </summary>
		/// <seealso cref="IComponent.ChildMoniker">IComponent.ChildMoniker</seealso>
		protected override string ChildMoniker 
		{ 
			// Full type name of the item component as a literal; it has to be changed whenever
			// AccessItem is renamed or moved.
			get	{ return "Welririx.Core.AccessControl.AccessItem"; } 
		}				              


#region Properties

		/// <summary>
		/// Read/write property. Provides access to the <see cref="AccessItemCollection" /> internal 
		/// data member ACCESSGROUPKEY.
		/// </summary>
		/// <value><b>Param:</b> <paramref name="value">An int containing the new value being assigned.</paramref>
		/// <br></br><b>Type:</b> <c>System.Int32</c><br></br>An <c>int</c> containing the value of the current entity.</value>
		public virtual int AccessGroup 
		{   
			get	
			{   
                // Non-key fields may trigger a load by key before they are read, so the value
                // reflects the stored row when CanAutoLoad allows it.
                if (CanAutoLoad("ACCESSGROUPKEY")) LoadByKey();

                return _accessItemBaseData.ACCESSGROUPKEY;
			}
				
			set
			{  
				// Loading happens before the comparison, so the dirty check compares against the
				// loaded value and a later load cannot overwrite this assignment.
				if (CanAutoLoad("ACCESSGROUPKEY")) LoadByKey();
                bool fireNotifyPropertyChanged = false;
				
				// Only a real change marks the field dirty and raises a notification; assigning
				// the current value again still runs the null or not-null step below.
				if (_accessItemBaseData.ACCESSGROUPKEY != value)
				{
					_accessItemBaseData.SetDirty("ACCESSGROUPKEY");
                    fireNotifyPropertyChanged = true;

				}
				// An empty value is stored as NullDefault.IntDefault and flagged null, so "no
				// value" stays distinct from a real number.
				if(IsEmptyValue(value))
				{
					_accessItemBaseData.SetNull("ACCESSGROUPKEY");
					_accessItemBaseData.ACCESSGROUPKEY = NullDefault.IntDefault;
				}				
				else
				{
					_accessItemBaseData.SetNotNull("ACCESSGROUPKEY");
					_accessItemBaseData.ACCESSGROUPKEY = value;
				}
                // This is raised after the stored value is final, so listeners see the normalized
                // value, which is IntDefault for an empty input.
                if (fireNotifyPropertyChanged)
                {
                    InternalOnPropertyChanged("ACCESSGROUPKEY", _accessItemBaseData.ACCESSGROUPKEY);
                }
            }
		}


		/// <summary>
		/// Read/write property. Provides access to the <see cref="AccessItemCollection" /> internal 
		/// data member ACCESSID.
		/// </summary>
		/// <value><b>Param:</b> <paramref name="value">An int containing the new value being assigned.</paramref>
		/// <br></br><b>Type:</b> <c>System.Int32</c><br></br>An <c>int</c> containing the value of the current entity.</value>
		public virtual int AccessId
		{   
			get	
			{   
                // ACCESSID is the key used for loading, so reading it never triggers LoadByKey.
                return _accessItemBaseData.ACCESSID;
			}
				
			set
			{   
                bool fireParentChange = false;
                bool fireNotifyPropertyChanged = false;
				
				if (_accessItemBaseData.ACCESSID != value)
				{
					_accessItemBaseData.SetDirty("ACCESSID");                
                    fireNotifyPropertyChanged = true;
                    // A new key invalidates the current state: clearing IsValid and IsLoaded lets
                    // the next auto-loaded field reload for the new key.
                    IsValid = false;
                    IsLoaded = false;
                    fireParentChange = true;
				}
				if(IsEmptyValue(value))
				{
					_accessItemBaseData.SetNull("ACCESSID");
					_accessItemBaseData.ACCESSID = NullDefault.IntDefault;
				}				
				else
				{
					_accessItemBaseData.SetNotNull("ACCESSID");
					_accessItemBaseData.ACCESSID = value;
				}
                // The parent is notified after the new key is stored and before property listeners
                // run.
                if (fireParentChange)
                {
                    NotifyParent();
                }
                if (fireNotifyPropertyChanged)
                {
                    InternalOnPropertyChanged("ACCESSID", _accessItemBaseData.ACCESSID);
                }
            }
		}


        /// <summary>
        /// SystemLicense is Unused not part of generation scheme.
        /// </summary>
        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }

        #endregion
    
        /// <summary>
        /// This is Collection data that holds all the data and schema and supports IComponentData
        /// </summary>
		[ClientVisibility(Attributes.ClientVisibility.VisibilityLevel.Controlled)]
		public override IComponentData UnderlyingDataStore
		{
			get	{ return _accessItemBaseData; }
		}


        /// <summary>
		/// This method retrieves the value of the requested property from the appropriate 
		/// internal data member.
		/// </summary>
        /// <param name="name"><c>System.String</c><br></br>A string containing the name of the property
        /// whose value will be retrieved.</param>
        /// <returns><c>System.Object</c><br></br>A <c>System.Object</c> containing the value of the requested property.</returns>
		public override Object GetDataValue(string name)
		{   
			Object value = null;
			        		
			// Names are matched case-insensitively; any name not listed here is passed to the base
			// class.
			switch (name.ToUpper())
			{   
				case "ACCESSGROUPKEY":
                    // Same auto-load rule as the AccessGroup getter; the ACCESSID case reads
                    // without loading, matching AccessId.
                    if (CanAutoLoad(name)) LoadByKey();
                    value = _accessItemBaseData.ACCESSGROUPKEY;
					break;
				case "ACCESSID":
                    value = _accessItemBaseData.ACCESSID;
					break;
				default:
					value = base.GetDataValue(name);
					break;
			}
			return value;
		}

        /// <summary>
        /// This method retrieves the schema table.
        /// </summary>
        /// <param name="oTable"></param>
        /// <returns><c>Result</c></returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            // The collection shares the schema of the single-item class.
            return AccessItemBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// This method retrieves the schema table.
        /// </summary>
        /// <param name="oTable"></param>
        /// <returns><c>Result</c></returns>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return AccessItemBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// This method sets the value of the requested property in the appropriate data
        /// member.
        /// </summary>
        /// <param name="name"><c>System.String</c><br></br>A string containing the name of the property
        /// whose data will be set.</param>
        /// <param name="value"><c>System.Object</c><br></br>A <c>System.Object</c> containing the value of the requested property.</param>
        public override Result SetDataValue(string name, Object value)
		{
			Result result = Result.Success;
			
			switch (name.ToUpper())
			{   
				case "ACCESSGROUPKEY":
                    if (CanAutoLoad(name)) LoadByKey();
					// Only a boxed int is accepted. A long, a short or a numeric string returns
					// error 28011 and leaves the data unchanged.
					if (value is int)
					{   
						// The value is stored only when it differs. When it is equal, only the
						// null flag is refreshed.
						if ((int)value != _accessItemBaseData.ACCESSGROUPKEY)
						{
							_accessItemBaseData.SetDirty("ACCESSGROUPKEY");
							_accessItemBaseData.ACCESSGROUPKEY = (int)value;
                            InternalOnPropertyChanged("ACCESSGROUPKEY", _accessItemBaseData.ACCESSGROUPKEY);
                        }
						if(IsEmptyValue(value)) _accessItemBaseData.SetNull("ACCESSGROUPKEY");
						else _accessItemBaseData.SetNotNull("ACCESSGROUPKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "ACCESSID":
					if (value is int)
					{   
						if ((int)value != _accessItemBaseData.ACCESSID)
						{
							_accessItemBaseData.SetDirty("ACCESSID");
                            // Same order as the AccessId setter: invalidate, store the key, notify
                            // the parent, then raise the property notification.
                            IsValid = false;
                            IsLoaded = false;

							_accessItemBaseData.ACCESSID = (int)value;

                            NotifyParent();
                            InternalOnPropertyChanged("ACCESSID", _accessItemBaseData.ACCESSID);
                        }
						if(IsEmptyValue(value)) _accessItemBaseData.SetNull("ACCESSID");
						else _accessItemBaseData.SetNotNull("ACCESSID");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;

				default:
					result = base.SetDataValue(name, value);
					break;
			}
			return result;
		}

        /// <summary>
        /// This method will set default property values. It will set the local data store 
        /// values to the defined default or null depending on the generation rules. This will NOT set the DB 
        /// column values. For a Variable-value, null will be assigned. For a Constant-value, the 
        /// specified default value will be assigned.
        /// </summary>
		public override void SetDefaultValues()
		{
			// Every field starts at its NullDefault except GROUPPERMISSION, which starts as the
			// constant "N". Only local values are set here, not database columns.
			_accessItemBaseData.ACCESSGROUPKEY = NullDefault.IntDefault;
			_accessItemBaseData.ACCESSID = NullDefault.IntDefault;
			_accessItemBaseData.ACCESSNAME = NullDefault.StringDefault;
			_accessItemBaseData.ADDBY = NullDefault.StringDefault;
			_accessItemBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_accessItemBaseData.GROUPPERMISSION = "N";
			_accessItemBaseData.HIVERSION = NullDefault.StringDefault;
			_accessItemBaseData.LOVERSION = NullDefault.StringDefault;
			_accessItemBaseData.MODBY = NullDefault.StringDefault;
			_accessItemBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_accessItemBaseData.SOURCEID = NullDefault.IntDefault;

			// Base defaults are applied after this class's own fields.
			base.SetDefaultValues();
		}
	}
}
