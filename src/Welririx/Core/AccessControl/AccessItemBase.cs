namespace Welririx.Core.AccessControl 
{
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Attributes;
    using Welririx.CRM;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Component Generator Rev 8.4.0.0", "8.4.0.0")]
    public abstract class AccessItemBase : Component, IAccessItemBase
    {
        #region class AccessItemBaseData

        [System.CodeDom.Compiler.GeneratedCode("Component Generator Rev 8.4.0.0", "8.4.0.0")]
        public class AccessItemBaseData : ComponentData<AccessItemBaseData> 
        {
            public int    ACCESSGROUPKEY;
            public int    ACCESSID;
            public string ACCESSNAME;
            public string ADDBY;
            public System.DateTime ADDDTTM;
            public string GROUPPERMISSION;
            public string HIVERSION;
            public string LOVERSION;
            public string MODBY;
            public System.DateTime MODDTTM;
            public int    SOURCEID;

            public AccessItemBaseData() : base(11)
            {
            }

            public override int GetColumnIndex(string name)
            {
                switch (name.ToUpper())
                {
                    case "ACCESSGROUPKEY":	        return 0;
                    case "ACCESSID":				return 1;
                    case "ACCESSNAME":				return 2;
                    case "ADDBY":					return 3;
                    case "ADDDTTM":					return 4;
                    case "GROUPPERMISSION":			return 5;
                    case "HIVERSION":				return 6;
                    case "LOVERSION":				return 7;
                    case "MODBY":					return 8;
                    case "MODDTTM":					return 9;
                    case "SOURCEID":				return 10;
                    default:
                        return -1;
                }
            }

            protected override void Copy(AccessItemBaseData from, AccessItemBaseData to) 
            {
                to.ACCESSGROUPKEY                        = from.ACCESSGROUPKEY;
                to.ACCESSID                              = from.ACCESSID;
                to.ACCESSNAME                            = from.ACCESSNAME;
                to.ADDBY                                 = from.ADDBY;
                to.ADDDTTM                               = from.ADDDTTM;
                to.GROUPPERMISSION                       = from.GROUPPERMISSION;
                to.HIVERSION                             = from.HIVERSION;
                to.LOVERSION                             = from.LOVERSION;
                to.MODBY                                 = from.MODBY;
                to.MODDTTM                               = from.MODDTTM;
                to.SOURCEID                              = from.SOURCEID;
            }
        }
        #endregion

        protected static SchemaTable m_SchemaTable = null;
        private AccessItemBaseData _accessItemBaseData = new AccessItemBaseData();

        public AccessItemBase() 
        {
            m_sTableName = "ACCESSITEMS";
            KeyColumns.Add( new DBRef( m_sTableName, "ACCESSID" ) );		
            SetDefaultValues();
        }

        public AccessItemBase( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            m_sTableName = "ACCESSITEMS";
            KeyColumns.Add( new DBRef( m_sTableName, "ACCESSID" ) );		
            SetDefaultValues();
        }

        public virtual IAccessGroup AccessGroup
        {
            get 
            {
                if (CanAutoLoad(AccessItem.ACCESSGROUPKEY))
                    LoadByKey();
                
                Result oResult = null;
                IComponent oComponent = null;
                if (this._accessItemBaseData.ACCESSGROUPKEY == NullDefault.IntDefault) 
                    {
                    this._accessItemBaseData.ACCESSGROUPKEY = 1;
                    _accessItemBaseData.SetNotNull("ACCESSGROUPKEY");
                }
                oResult = GetChild( "Welririx.Core.AccessControl.AccessGroup", "AccessGroup", ref oComponent, true );
                if(oResult[0].Code==Result.DEF_SUCCESS) 
                    {
                    ((IAccessGroupBase)(IAccessGroup)oComponent).AccessGroupKey = this._accessItemBaseData.ACCESSGROUPKEY;
                } 
                else 
                    {
                    if (oComponent != null) 
                        {
                        this._accessItemBaseData.ACCESSGROUPKEY = ((IAccessGroupBase)(IAccessGroup)oComponent).AccessGroupKey;
                        InternalOnPropertyChanged("ACCESSGROUPKEY",this._accessItemBaseData.ACCESSGROUPKEY);
                    }
                }
                return (IAccessGroup)oComponent;
            }
            set 
            {
                if (CanAutoLoad(AccessItem.ACCESSGROUPKEY))
                    LoadByKey();
                bool dirty = false;
                if (value == null && this._accessItemBaseData.ACCESSGROUPKEY != NullDefault.IntDefault || value != null && this._accessItemBaseData.ACCESSGROUPKEY != ((IAccessGroupBase)value).AccessGroupKey) 
                {
                    this._accessItemBaseData.SetDirty("ACCESSGROUPKEY");
                    dirty = true;
                }
                if (value == null || ((IAccessGroupBase)value).AccessGroupKey == 0) {
                    RemoveChild( "Welririx.Core.AccessControl.AccessGroup", "AccessGroup");
                    this._accessItemBaseData.ACCESSGROUPKEY = 1;
                }
                else 
                {
                    SetChild( "Welririx.Core.AccessControl.AccessGroup", "AccessGroup", (IComponent)value);
                    this._accessItemBaseData.ACCESSGROUPKEY = ((IAccessGroupBase)value).AccessGroupKey;
                }
                this._accessItemBaseData.SetNotNull("ACCESSGROUPKEY");
                if (dirty)
                    InternalOnPropertyChanged("ACCESSGROUPKEY", this._accessItemBaseData.ACCESSGROUPKEY);
            }
        }

        public virtual int AccessId 
        {
            get {
                return this._accessItemBaseData.ACCESSID;
            }
            set 
            {
                bool parentDirty = false;
                bool dirty = false;
                if (this._accessItemBaseData.ACCESSID != value) 
                {
                    this._accessItemBaseData.SetDirty("ACCESSID");
                    dirty = true;
                    IsValid = false;
                    IsLoaded = false;
                    parentDirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("ACCESSID");
                    this._accessItemBaseData.ACCESSID = NullDefault.IntDefault;
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("ACCESSID");
                    this._accessItemBaseData.ACCESSID = value;
                }
                if (parentDirty)
                    NotifyParent();
                if (dirty)
                    InternalOnPropertyChanged("ACCESSID", this._accessItemBaseData.ACCESSID); 
            }
        }

        public virtual string AccessName 
        {
            get {			
                if (CanAutoLoad(AccessItem.ACCESSNAME))
                    LoadByKey();			
                return this._accessItemBaseData.ACCESSNAME; 
            }
            set 
            {
                if (CanAutoLoad(AccessItem.ACCESSNAME))
                    LoadByKey();	
                bool dirty = false; 
                if (this._accessItemBaseData.ACCESSNAME != value) 
                {
                    this._accessItemBaseData.SetDirty("ACCESSNAME");
                    dirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("ACCESSNAME");
                    this._accessItemBaseData.ACCESSNAME = NullDefault.StringDefault;
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("ACCESSNAME");
                    this._accessItemBaseData.ACCESSNAME = value;
                }
                if (dirty)
                    InternalOnPropertyChanged("ACCESSNAME", this._accessItemBaseData.ACCESSNAME); 
            }
        }

        public virtual IDetailPageCollection DetailPageAccessItemAdd 
        { 
            get 
            {
                IComponent subObj;
                Result iSearchRes = GetChild("Welririx.CRM.DetailPageCollection", "DetailPageAccessItemAdd", out subObj);
                if (iSearchRes[0].Code == Result.DEF_SUCCESS)
                {
                    ((IDetailPageCollectionBase)(IDetailPageCollection)subObj).AccessIDAdd = this._accessItemBaseData.ACCESSID;
                }
                return (IDetailPageCollection)subObj;
            }
        }

        public virtual IDetailPageCollection DetailPageAccessItemUpdate 
        { 
            get 
            {
                IComponent subObj;
                Result iSearchRes = GetChild("Welririx.CRM.DetailPageCollection", "DetailPageAccessItemUpdate", out subObj);
                if (iSearchRes[0].Code == Result.DEF_SUCCESS)
                {
                    ((IDetailPageCollectionBase)(IDetailPageCollection)subObj).AccessIDUpdate = this._accessItemBaseData.ACCESSID;
                }
                return (IDetailPageCollection)subObj;
            }
        }

        public virtual IDetailPageCollection DetailPageAccessItemView 
        { 
            get 
            {
                IComponent subObj;
                Result iSearchRes = GetChild("Welririx.CRM.DetailPageCollection", "DetailPageAccessItemView", out subObj);
                if (iSearchRes[0].Code == Result.DEF_SUCCESS)
                {
                    ((IDetailPageCollectionBase)(IDetailPageCollection)subObj).AccessIDView = this._accessItemBaseData.ACCESSID;
                }
                return (IDetailPageCollection)subObj;
            }
        }

        public virtual bool GroupPermission 
        {
            get {			
                if (CanAutoLoad(AccessItem.GROUPPERMISSION))
                    LoadByKey();			
                return (this._accessItemBaseData.GROUPPERMISSION=="Y"); 
            }
            set 
            {
                if (CanAutoLoad(AccessItem.GROUPPERMISSION))
                    LoadByKey();	
                bool dirty = false; 
                if (this._accessItemBaseData.GROUPPERMISSION != (value?"Y":"N")) 
                {
                    this._accessItemBaseData.SetDirty("GROUPPERMISSION");
                    dirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("GROUPPERMISSION");
                    this._accessItemBaseData.GROUPPERMISSION = "N";
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("GROUPPERMISSION");
                    this._accessItemBaseData.GROUPPERMISSION = value?"Y":"N";
                }
                if (dirty)
                    InternalOnPropertyChanged("GROUPPERMISSION", this._accessItemBaseData.GROUPPERMISSION); 
            }
        }

        public virtual string HighVersion 
        {
            get {			
                if (CanAutoLoad(AccessItem.HIVERSION))
                    LoadByKey();			
                return this._accessItemBaseData.HIVERSION; 
            }
            set 
            {
                if (CanAutoLoad(AccessItem.HIVERSION))
                    LoadByKey();	
                bool dirty = false; 
                if (this._accessItemBaseData.HIVERSION != value) 
                {
                    this._accessItemBaseData.SetDirty("HIVERSION");
                    dirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("HIVERSION");
                    this._accessItemBaseData.HIVERSION = NullDefault.StringDefault;
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("HIVERSION");
                    this._accessItemBaseData.HIVERSION = value;
                }
                if (dirty)
                    InternalOnPropertyChanged("HIVERSION", this._accessItemBaseData.HIVERSION); 
            }
        }

        public virtual string LowVersion 
        {
            get {			
                if (CanAutoLoad(AccessItem.LOVERSION))
                    LoadByKey();			
                return this._accessItemBaseData.LOVERSION; 
            }
            set 
            {
                if (CanAutoLoad(AccessItem.LOVERSION))
                    LoadByKey();	
                bool dirty = false; 
                if (this._accessItemBaseData.LOVERSION != value) 
                {
                    this._accessItemBaseData.SetDirty("LOVERSION");
                    dirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("LOVERSION");
                    this._accessItemBaseData.LOVERSION = NullDefault.StringDefault;
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("LOVERSION");
                    this._accessItemBaseData.LOVERSION = value;
                }
                if (dirty)
                    InternalOnPropertyChanged("LOVERSION", this._accessItemBaseData.LOVERSION); 
            }
        }

        public virtual int SourceId 
        {
            get {			
                if (CanAutoLoad(AccessItem.SOURCEID))
                    LoadByKey();			
                return this._accessItemBaseData.SOURCEID; 
            }
            set 
            {
                if (CanAutoLoad(AccessItem.SOURCEID))
                    LoadByKey();	
                bool dirty = false; 
                if (this._accessItemBaseData.SOURCEID != value) 
                {
                    this._accessItemBaseData.SetDirty("SOURCEID");
                    dirty = true;
                }
                if (IsEmptyValue(value)) 
                {
                    this._accessItemBaseData.SetNull("SOURCEID");
                    this._accessItemBaseData.SOURCEID = NullDefault.IntDefault;
                }
                else 
                {
                    this._accessItemBaseData.SetNotNull("SOURCEID");
                    this._accessItemBaseData.SOURCEID = value;
                }
                if (dirty)
                    InternalOnPropertyChanged("SOURCEID", this._accessItemBaseData.SOURCEID); 
            }
        }

        public override string SystemLicense
        {
            get { return DEF_BASE_PRODUCT; }
        }

	    [ClientVisibility(ClientVisibility.VisibilityLevel.None)]
        public override IComponentData UnderlyingDataStore 
        {
            get 
            {
                return this._accessItemBaseData;
            }
        }

        protected override Result CheckAllRequired() 
        {
            Result theResult = Result.Success;
            Result oIDResult = Result.Success;

            theResult = base.CheckAllRequired();

            if (AccessGroup != null)
            {
                oIDResult = ((IComponent)AccessGroup).CheckRequiredIDs();
            }
            if( AccessGroup == null||((IComponent)AccessGroup).IsNullRec||IsNull("ACCESSGROUPKEY")||!oIDResult.IsSuccess )
            {
                theResult = theResult.Add( oIDResult );
                theResult = theResult.Add(new Result( 2934000, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "AccessGroup", "AccessItem" ) ));
            }
            if( IsNull("ACCESSID") && ComponentStatus != ComponentProcessStatus.Deleted )
            {
                theResult = theResult.Add( new Result( 2934002, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "AccessId", "AccessItem" ) ) );
            }		
            return theResult;
        }

        protected override Result CheckChildrenInDatabase()
        {
            Result theResult = Result.Success;
            Result oRes      = Result.Success;

            theResult = base.CheckChildrenInDatabase();

            if( this.AccessGroup != null )
            {
                oRes = ((IComponent)this.AccessGroup).CheckInDatabase();
                if( !oRes.IsSuccess )
                {
                    theResult = theResult.Add( new Result( 2934001, ResultSeverity.Error, LoadLocalString( "Component_ErrorInvalidRecord", "AccessGroup" ) ) );	
                    theResult = theResult.Add( oRes );
                }
                else if( IsDirty(AccessItem.ACCESSGROUPKEY)&&!((IComponent)this.AccessGroup).IsEffective&&((IReadOnlyComponent)this.AccessGroup).IsLoaded )
                {
                    theResult = theResult.Add( new Result( 2029, ResultSeverity.Error , LoadLocalString( "Component_ErrorNotEffective", "AccessGroup" ) ) );
                }
                else 
                { 
                    this.AccessGroup = this.AccessGroup; 
                }
            }
            return theResult;
        }

        public override object GetDataValue(string name) 
        {
            object ret = null;
            switch (name.ToUpper()) 
            {
                case "ACCESSGROUPKEY": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.ACCESSGROUPKEY; 
                    break; 
                case "ACCESSID":
                    ret = this._accessItemBaseData.ACCESSID;
                    break;
                case "ACCESSNAME": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.ACCESSNAME; 
                    break; 
                case "ADDBY": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.ADDBY; 
                    break; 
                case "ADDDTTM": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.ADDDTTM; 
                    break; 
                case "GROUPPERMISSION": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.GROUPPERMISSION; 
                    break; 
                case "HIVERSION": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.HIVERSION; 
                    break; 
                case "LOVERSION": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.LOVERSION; 
                    break; 
                case "MODBY": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.MODBY; 
                    break; 
                case "MODDTTM": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.MODDTTM; 
                    break; 
                case "SOURCEID": 
                    if (CanAutoLoad(name))
                        LoadByKey(); 
                    ret = this._accessItemBaseData.SOURCEID; 
                    break; 
                default: 
                    ret = base.GetDataValue(name); 
                    break; 
            } 
            return ret; 
        }

        public static Result GetFKRelationships(ref RelationPool oFKRelationships)
        {
            Result theResult=Result.Success;
            if(!oFKRelationships.ContainsKey("FK_ACCESSITEMS_11")) 
            {
                CRelation oRelation;
                oRelation = new CRelation();
                oRelation.Name = "FK_ACCESSITEMS_1";
                oRelation.FromProdFamAndTable = "Core.AccessControl.ACCESSITEMS";
                oRelation.FromKey = "ACCESSGROUPKEY";
                oRelation.ToProdFamAndTable = "Core.AccessControl.ACCESSGROUPS";
                oRelation.ToKey = "GROUPKEY";
                oRelation.CommonID = "AccessItemFk1";
                oFKRelationships.Add("FK_ACCESSITEMS_11", oRelation);
            }
            return theResult;
        }

        private static object m_SchemaTableSync = new object();
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result theResult = Result.Success;
            if(m_SchemaTable == null) 
            {
                lock(m_SchemaTableSync) 
                {
                    if(m_SchemaTable == null) 
                    {
                        SchemaColumn oCol;
                        oTable = new SchemaTable();
                        oTable.Name = "ACCESSITEMS";
                        oTable.Owner = "Core_AccessControl";
                        oTable.CommonID = "AccessItem";
                        oTable.ProductFamily = "Core.AccessControl";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.AccessControl.AccessItem";
                        oTable.TableType = TableType.Zep;
                        oCol = new SchemaColumn();
                        oCol.Name = "ACCESSGROUPKEY";
                        oCol.CommonID = "AccessGroup";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "1";
                        oCol.HasCheckConstraint = false;
                        oCol.FKey = "Core.AccessControl.ACCESSGROUPS";
                        oCol.FKeyAsCommonID = "Core.AccessControl.AccessGroup";
                        oCol.FKeyColName = "GROUPKEY";			
                        oTable.Columns.Add("ACCESSGROUPKEY", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "ACCESSID";
                        oCol.CommonID = "AccessId";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oCol.Key = "PRIMARY";
                        oCol.RefTable = "ZEQ_ACCESSITEMS";
                        oTable.PrimaryKeyColl.Add("ACCESSID");
                        oTable.Columns.Add("ACCESSID", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "ACCESSNAME";
                        oCol.CommonID = "AccessName";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 100;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("ACCESSNAME", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "ADDBY";
                        oCol.CommonID = "AddedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("ADDBY", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "ADDDTTM";
                        oCol.CommonID = "AddedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "GETDATE()";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("ADDDTTM", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "GROUPPERMISSION";
                        oCol.CommonID = "GroupPermission";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 1;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "N";
                        oCol.HasCheckConstraint = true;		
                        oTable.Columns.Add("GROUPPERMISSION", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "HIVERSION";
                        oCol.CommonID = "HighVersion";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 10;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("HIVERSION", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "MODBY";
                        oCol.CommonID = "LastModifiedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("MODBY", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "MODDTTM";
                        oCol.CommonID = "LastModifiedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("MODDTTM", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "LOVERSION";
                        oCol.CommonID = "LowVersion";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 10;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("LOVERSION", oCol);
                        oCol = new SchemaColumn();
                        oCol.Name = "SOURCEID";
                        oCol.CommonID = "SourceId";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;	
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;		
                        oTable.Columns.Add("SOURCEID", oCol);
                        m_SchemaTable = oTable;
                    }
                }
            }
            oTable = m_SchemaTable;
            return theResult;
        }

        public static String GetTableNameOfChildCollection(string sFKCommonID)
        {
            if(sFKCommonID.CompareTo("DetailPageAccessItemAdd") == 0) 
            {
                return "CRM.DetailPage";
            }
            if(sFKCommonID.CompareTo("DetailPageAccessItemUpdate") == 0) 
            {
                return "CRM.DetailPage";
            }
            if(sFKCommonID.CompareTo("DetailPageAccessItemView") == 0) 
            {
                return "CRM.DetailPage";
            }
            return null;
        }

        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            Result theResult = Result.Success;
            oTable = null;
            theResult = GetSchemaTable(out oTable);
            if (theResult.IsSuccess) theResult = AppendParentClassColumnsToSchema(ref oTable);
            return theResult;
        }

        public override Result SetDataValue(string name, object value)
        {
            Result res = Result.Success;
            string sName = name.ToUpper();
            switch (sName) 
            {
                case "ACCESSGROUPKEY": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is int) 
                    {
                        if ((int)value != this._accessItemBaseData.ACCESSGROUPKEY) 
                        {
                            this._accessItemBaseData.SetDirty("ACCESSGROUPKEY");
                            this._accessItemBaseData.ACCESSGROUPKEY = (int)value;
                            InternalOnPropertyChanged("ACCESSGROUPKEY", this._accessItemBaseData.ACCESSGROUPKEY);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("ACCESSGROUPKEY");
                        else
                            this._accessItemBaseData.SetNotNull("ACCESSGROUPKEY");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value) ));
                    break; 
                case "ACCESSID": 
                    if (value is int) 
                    {
                        if ((int)value != this._accessItemBaseData.ACCESSID) 
                        {
                            this._accessItemBaseData.SetDirty("ACCESSID");
                            IsValid = false;
                            IsLoaded = false;
                            this._accessItemBaseData.ACCESSID = (int)value;
                            NotifyParent();
                            InternalOnPropertyChanged("ACCESSID", this._accessItemBaseData.ACCESSID);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("ACCESSID");
                        else
                            this._accessItemBaseData.SetNotNull("ACCESSID");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value) ));
                    break; 
                case "ACCESSNAME": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.ACCESSNAME) 
                        {
                            this._accessItemBaseData.SetDirty("ACCESSNAME");
                            this._accessItemBaseData.ACCESSNAME = (string)value;
                            InternalOnPropertyChanged("ACCESSNAME", this._accessItemBaseData.ACCESSNAME);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("ACCESSNAME");
                        else
                            this._accessItemBaseData.SetNotNull("ACCESSNAME");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "ADDBY": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.ADDBY) 
                        {
                            this._accessItemBaseData.SetDirty("ADDBY");
                            this._accessItemBaseData.ADDBY = (string)value;
                            InternalOnPropertyChanged("ADDBY", this._accessItemBaseData.ADDBY);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("ADDBY");
                        else
                            this._accessItemBaseData.SetNotNull("ADDBY");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "ADDDTTM": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.DateTime) 
                    {
                        if ((System.DateTime)value != this._accessItemBaseData.ADDDTTM) 
                        {
                            this._accessItemBaseData.SetDirty("ADDDTTM");
                            this._accessItemBaseData.ADDDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("ADDDTTM", this._accessItemBaseData.ADDDTTM);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("ADDDTTM");
                        else
                            this._accessItemBaseData.SetNotNull("ADDDTTM");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value) ));
                    break; 
                case "GROUPPERMISSION": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.GROUPPERMISSION) 
                        {
                            this._accessItemBaseData.SetDirty("GROUPPERMISSION");
                            this._accessItemBaseData.GROUPPERMISSION = (string)value;
                            InternalOnPropertyChanged("GROUPPERMISSION", this._accessItemBaseData.GROUPPERMISSION);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("GROUPPERMISSION");
                        else
                            this._accessItemBaseData.SetNotNull("GROUPPERMISSION");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "HIVERSION": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.HIVERSION) 
                        {
                            this._accessItemBaseData.SetDirty("HIVERSION");
                            this._accessItemBaseData.HIVERSION = (string)value;
                            InternalOnPropertyChanged("HIVERSION", this._accessItemBaseData.HIVERSION);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("HIVERSION");
                        else
                            this._accessItemBaseData.SetNotNull("HIVERSION");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "LOVERSION": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.LOVERSION) 
                        {
                            this._accessItemBaseData.SetDirty("LOVERSION");
                            this._accessItemBaseData.LOVERSION = (string)value;
                            InternalOnPropertyChanged("LOVERSION", this._accessItemBaseData.LOVERSION);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("LOVERSION");
                        else
                            this._accessItemBaseData.SetNotNull("LOVERSION");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "MODBY": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is string) 
                    {
                        if ((string)value != this._accessItemBaseData.MODBY) 
                        {
                            this._accessItemBaseData.SetDirty("MODBY");
                            this._accessItemBaseData.MODBY = (string)value;
                            InternalOnPropertyChanged("MODBY", this._accessItemBaseData.MODBY);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("MODBY");
                        else
                            this._accessItemBaseData.SetNotNull("MODBY");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value) ));
                    break; 
                case "MODDTTM": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.DateTime) 
                    {
                        if ((System.DateTime)value != this._accessItemBaseData.MODDTTM) 
                        {
                            this._accessItemBaseData.SetDirty("MODDTTM");
                            this._accessItemBaseData.MODDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("MODDTTM", this._accessItemBaseData.MODDTTM);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("MODDTTM");
                        else
                            this._accessItemBaseData.SetNotNull("MODDTTM");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value) ));
                    break; 
                case "SOURCEID": 
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is int) 
                    {
                        if ((int)value != this._accessItemBaseData.SOURCEID) 
                        {
                            this._accessItemBaseData.SetDirty("SOURCEID");
                            this._accessItemBaseData.SOURCEID = (int)value;
                            InternalOnPropertyChanged("SOURCEID", this._accessItemBaseData.SOURCEID);
                        }
                        if (IsEmptyValue(value))
                            this._accessItemBaseData.SetNull("SOURCEID");
                        else
                            this._accessItemBaseData.SetNotNull("SOURCEID");
                    }
                    else 
                        res = new Result(28011,ResultSeverity.Error,LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value) ));
                    break; 
                default: 
                    res = base.SetDataValue( name, value );
                    break; 
            } 
            return res; 
        }

        public override void SetDefaultValues() 
        {
            this._accessItemBaseData.ACCESSGROUPKEY = NullDefault.IntDefault;
            this._accessItemBaseData.ACCESSID = NullDefault.IntDefault;
            this._accessItemBaseData.ACCESSNAME = NullDefault.StringDefault;
            this._accessItemBaseData.ADDBY = NullDefault.StringDefault;
            this._accessItemBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            this._accessItemBaseData.GROUPPERMISSION = "N";
            this._accessItemBaseData.HIVERSION = NullDefault.StringDefault;
            this._accessItemBaseData.LOVERSION = NullDefault.StringDefault;
            this._accessItemBaseData.MODBY = NullDefault.StringDefault;
            this._accessItemBaseData.MODDTTM = NullDefault.DateTimeDefault;
            this._accessItemBaseData.SOURCEID = NullDefault.IntDefault;
            base.SetDefaultValues();
        }
    }
}
