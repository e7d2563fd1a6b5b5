using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Logging;

namespace Welririx.Core.AccessControl
{
    /// <summary>
    /// Provides access to the collection of objects of type : SubRoleCollectionBase.
    /// You can iterate through the collection using the for loop construct.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class SubRoleCollectionBase : Welririx.Core.Business.LinkComponentCollection, ISubRoleCollectionBase {

        /// <summary>
        /// This contains a reference to our physical schema and all associated data.
        /// As a subclass of Welririx.Core.Business.ComponentData, generated code can dynamically read data from any component.
        /// Also, subclasses will be able to dynamically set data.
        /// </summary>
        /// <remarks>
        /// This of this like a physical table in a database.  Data is connected via data providers.
        /// </remarks>
        private SubRoleBase.SubRoleBaseData _subRoleBaseData = new SubRoleBase.SubRoleBaseData();

        /// <summary>
        /// This is the default constructor for an Object of type : SubRoleCollectionBase
        /// </summary>
        /// <remarks>
        /// A collection is similar to a rowset in a database.
        ///
        /// Most typically accessed via ComponentMaker.Fetch calls.  Not to be instantiated directly.
        /// </remarks>
        public SubRoleCollectionBase() : base() {

            m_sTableName = "SUBROLES";

            this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
            this.KeyColumns.Add(new DBRef(m_sTableName, "PARENT"));

            SetDefaultValues();
        }

		public SubRoleCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context){

            m_sTableName = "SUBROLES";

            this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
            this.KeyColumns.Add(new DBRef(m_sTableName, "PARENT"));

            SetDefaultValues();
        }
        protected override string ChildMoniker {
            get {
                return "Welririx.Core.AccessControl.SubRole";
            }
        }


        /// <summary>
        /// Gets/Sets the data value for the following column : ROLEKEY (INT (0))
        /// </summary>
        /// <remarks>
        /// PK
        ///
        /// This is an auto-generated description from the database if available.  If you are reading this it
        /// is likely that no database description exists.
        /// </remarks>
        /// 
        public virtual int Role {
            get{
                return _subRoleBaseData.ROLEKEY;
            }
            set {
                bool fireParentNotification = false;
                bool fireDirty = false;

                if (_subRoleBaseData.ROLEKEY != value) {
                    _subRoleBaseData.SetDirty("ROLEKEY");
                    fireDirty = true;
                    IsValid = false;
                    IsLoaded = false;
                    fireParentNotification = true;
                }

                if (Welririx.Core.Business.Component.IsEmptyValue(value)) {
                    _subRoleBaseData.SetNull("ROLEKEY");
                    _subRoleBaseData.ROLEKEY = NullDefault.IntDefault;
                } else {
                    _subRoleBaseData.SetNotNull("ROLEKEY");
                    _subRoleBaseData.ROLEKEY = value;
                }

                if (fireParentNotification) {
                    NotifyParent();
                }

                if (fireDirty) {
                    InternalOnPropertyChanged("ROLEKEY", _subRoleBaseData.ROLEKEY);
                }
            }
        }


        /// <summary>
        /// Gets/Sets the data value for the following column : PARENT (INT (0))
        /// </summary>
        /// <remarks>
        /// PK
        ///
        /// This is an auto-generated description from the database if available.  If you are reading this it
        /// is likely that no database description exists.
        /// </remarks>
        /// 
        public virtual int RoleParent {
            get{
                return _subRoleBaseData.PARENT;
            }
            set {
                bool fireParentNotification = false;
                bool fireDirty = false;

                if (_subRoleBaseData.PARENT != value) {
                    _subRoleBaseData.SetDirty("PARENT");
                    fireDirty = true;
                    IsValid = false;
                    IsLoaded = false;
                    fireParentNotification = true;
                }

                if (Welririx.Core.Business.Component.IsEmptyValue(value)) {
                    _subRoleBaseData.SetNull("PARENT");
                    _subRoleBaseData.PARENT = NullDefault.IntDefault;
                } else {
                    _subRoleBaseData.SetNotNull("PARENT");
                    _subRoleBaseData.PARENT = value;
                }

                if (fireParentNotification) {
                    NotifyParent();
                }

                if (fireDirty) {
                    InternalOnPropertyChanged("PARENT", _subRoleBaseData.PARENT);
                }
            }
        }














        /// <summary>
        /// This code generated property is not active.
        /// </summary>
        /// <remarks>
        /// This code-generated property is not active.
        /// </remarks>
        public override string SystemLicense {
            get {
                return "";
            }
        }





        /// <summary>
        /// Gets the underlying data store holding the column values of this collection.
        /// </summary>
        /// <remarks>
        /// This property is used strictly for providers.  You should not need to access this low level data, use the property
        /// accessors defined above.
        /// </remarks>
        [ClientVisibility(Attributes.ClientVisibility.VisibilityLevel.Both)]
		public override IComponentData UnderlyingDataStore {
			get {
				return _subRoleBaseData;
			}
		}

        /// <summary>
        /// Gets a data item dynamically by property name (not column name).  Only for those properties defined by the
        /// code-generated part of the class, or custom extensions (see MUSTOVERIDE:USERPROPERTIESSTART USERPROPERTIESEND)
        /// </summary>
        /// <remarks>
        /// Is able to access both strong properties and weakly typed custom extensions.
        /// </remarks>
        public override object GetDataValue(string name) {
            object value = null;

            switch (name.ToUpper()) {
                case "PARENT":
                    value = _subRoleBaseData.PARENT;
                    break;
                case "ROLEKEY":
                    value = _subRoleBaseData.ROLEKEY;
                    break;
                default:
                    value = base.GetDataValue(name);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Return a SchemaTable containing the table schema.
        /// </summary>
        /// <param name="oTable"></param>
        /// <returns></returns>
        /// <remarks>
        /// This overload is a convenience help for the client tier.
        /// </remarks>
        public static Result GetSchemaTable(out SchemaTable oTable) {
            return SubRoleBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Retrieve the schema for this particular component
        /// </summary>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return GetSchemaTable(out oTable);
        }


        /// <summary>
        /// Sets a data item dynamically by property name (not column name).  Only for those properties defined by the
        /// code-generated part of the class, or custom extensions (see MUSTOVERIDE:USERPROPERTIESSTART USERPROPERTIESEND)
        /// </summary>
        /// <remarks>
        /// Is able to access both strong properties and weakly typed custom extensions.
        /// </remarks>
        public override Result SetDataValue(string name, object value) {
            Result res = Result.Success;

            switch (name.ToUpper()) {
                case "PARENT":
                    if (value is Int32) {
                        if ((Int32) value != _subRoleBaseData.PARENT) {
                            _subRoleBaseData.SetDirty("PARENT");
                            IsValid = false;
                            IsLoaded = false;
                            _subRoleBaseData.PARENT = (Int32) value;
                            NotifyParent();
                            InternalOnPropertyChanged("PARENT", _subRoleBaseData.PARENT);
                        }
                        if(Welririx.Core.Business.Component.IsEmptyValue(value)) {
                            _subRoleBaseData.SetNull("PARENT");
                        } else {
                            _subRoleBaseData.SetNotNull("PARENT");
                        }
                    } else {
                        res = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",Convert.ToString(value)));
                    }
                    break;
                case "ROLEKEY":
                    if (value is Int32) {
                        if ((Int32) value != _subRoleBaseData.ROLEKEY) {
                            _subRoleBaseData.SetDirty("ROLEKEY");
                            IsValid = false;
                            IsLoaded = false;
                            _subRoleBaseData.ROLEKEY = (Int32) value;
                            NotifyParent();
                            InternalOnPropertyChanged("ROLEKEY", _subRoleBaseData.ROLEKEY);
                        }
                        if(Welririx.Core.Business.Component.IsEmptyValue(value)) {
                            _subRoleBaseData.SetNull("ROLEKEY");
                        } else {
                            _subRoleBaseData.SetNotNull("ROLEKEY");
                        }
                    } else {
                        res = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",Convert.ToString(value)));
                    }
                    break;
                default:
                    res = base.SetDataValue(name, value);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Set each of the column values contained in this Component Collection, to their respective default values
        /// </summary>
        /// <remarks>
        /// We use the DEFAULT Value indicator in our constraint logic to provide this function for you, without requiring
        /// we get a database connection.
        /// </remarks>
        public override void SetDefaultValues() {
            _subRoleBaseData.ADDBY = NullDefault.StringDefault;
            _subRoleBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _subRoleBaseData.MODBY = NullDefault.StringDefault;
            _subRoleBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _subRoleBaseData.PARENT = NullDefault.IntDefault;
            _subRoleBaseData.ROLEKEY = NullDefault.IntDefault;
            base.SetDefaultValues();
        }
    }
}
