using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Data;
using System.Collections;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Configuration;
using Welririx.Core.Security;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Data.Engine;
using Welririx.Core.Business;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// A Collection of RoleRight objects that derives from LinkComponentCollection
	/// </summary>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class RoleRightCollectionBase: LinkComponentCollection, IRoleRightCollectionBase
	{
		private RoleRightBase.RoleRightBaseData _roleRightBaseData = new RoleRightBase.RoleRightBaseData();

		/// <summary>
		/// Initializes a new instance of the RoleRightCollection class
		/// </summary>
		public RoleRightCollectionBase() : base()
		{
			m_sTableName = "ROLERIGHTS";

			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCESSID"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			SetDefaultValues();
		}
		/// <summary>
		/// Initializes a new instance of the RoleRightCollection class
		/// </summary>
		public RoleRightCollectionBase(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			m_sTableName = "ROLERIGHTS";

			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCESSID"));
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
			SetDefaultValues();
		}

		/// <summary>
		/// Gets the moniker of the child items.
		/// </summary>
		protected override string ChildMoniker
		{
			get { return "Welririx.Core.AccessControl.RoleRight";}
		}

		/// <summary>
		/// Gets or Sets the AccessId value of the underlying database.
		/// </summary>
		public virtual Int32 AccessId
		{
			get
			{
				return _roleRightBaseData.ACCESSID; 
			}
			set
			{
				bool Notify = false;
				bool InternalNotify = false;
				if (_roleRightBaseData.ACCESSID != value)
				{ 
					_roleRightBaseData.SetDirty("ACCESSID");
					InternalNotify = true;
					this.IsValid = false;
					this.IsLoaded = false;
					Notify = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_roleRightBaseData.SetNull("ACCESSID");
					_roleRightBaseData.ACCESSID = NullDefault.IntDefault;
				
				}
				else
				{
					_roleRightBaseData.SetNotNull("ACCESSID");					
					_roleRightBaseData.ACCESSID = value;
				}
				if(Notify)
					this.NotifyParent();
				if (InternalNotify) InternalOnPropertyChanged("ACCESSID", _roleRightBaseData.ACCESSID);
			}
		}

		/// <summary>
		/// Gets or Sets the Role value of the underlying database.
		/// </summary>
		public virtual Int32 Role
		{
			get
			{
				return _roleRightBaseData.ROLEKEY; 
			}
			set
			{
				bool Notify = false;
				bool InternalNotify = false;
				if (_roleRightBaseData.ROLEKEY != value)
				{ 
					_roleRightBaseData.SetDirty("ROLEKEY");
					InternalNotify = true;
					this.IsValid = false;
					this.IsLoaded = false;
					Notify = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_roleRightBaseData.SetNull("ROLEKEY");
					_roleRightBaseData.ROLEKEY = NullDefault.IntDefault;
				
				}
				else
				{
					_roleRightBaseData.SetNotNull("ROLEKEY");					
					_roleRightBaseData.ROLEKEY = value;
				}
				if(Notify)
					this.NotifyParent();
				if (InternalNotify) InternalOnPropertyChanged("ROLEKEY", _roleRightBaseData.ROLEKEY);
			}
		}
		/// <summary>
		/// Gets the System License number
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				string License = "";
				return License;
			}
		}
		/// <summary>
		/// Gets the underlying data storage entity.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.InternalOnly)]
		public override IComponentData UnderlyingDataStore
		{
			get{ return this._roleRightBaseData; }
		}
		/// <summary>
		/// Returns the value of the specified field, based on the name of that field.
		/// </summary>
		/// <param name="name">Name of field to get value of.</param>
		public override object GetDataValue(string name)
		{
			object returnValue=null;
			switch (name.ToUpper())
			{
				case "ACCESSID": 
					returnValue = this._roleRightBaseData.ACCESSID; 
					break;
				case "ROLEKEY": 
					returnValue = this._roleRightBaseData.ROLEKEY; 
					break;
				default:
					returnValue = base.GetDataValue(name);
					break;
			}
			return returnValue;	
		}

		public static Result GetSchemaTable(out SchemaTable oTable) 
		{
			return RoleRightBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Gets the schema table.
		/// </summary>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return RoleRightBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets (or inserts) the new value for the passed name.
		/// </summary>
		/// <param name="name">Name of the field to update.</param>
		/// <param name="value">New value for the field.</param>
		public override Result SetDataValue(string name, object value)
		{
			Result theResult = Result.Success;
			switch (name.ToUpper())
			{
				case "ACCESSID": 
					if (value is System.Int32)
					{
						if ((int)value != _roleRightBaseData.ACCESSID)
						{ 
							_roleRightBaseData.SetDirty("ACCESSID");
							this.IsValid = false;
							this.IsLoaded = false;
							_roleRightBaseData.ACCESSID = (int)value;						
							this.NotifyParent();
							InternalOnPropertyChanged("ACCESSID", _roleRightBaseData.ACCESSID);
						}
						if (Component.IsEmptyValue(value)) 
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
						theResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name,"System.Int32", Convert.ToString(value)}));
					}
				break;
				case "ROLEKEY": 
					if (value is System.Int32)
					{
						if ((int)value != _roleRightBaseData.ROLEKEY)
						{ 
							_roleRightBaseData.SetDirty("ROLEKEY");
							this.IsValid = false;
							this.IsLoaded = false;
							_roleRightBaseData.ROLEKEY = (int)value;						
							this.NotifyParent();
							InternalOnPropertyChanged("ROLEKEY", _roleRightBaseData.ROLEKEY);
						}
						if (Component.IsEmptyValue(value)) 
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
						theResult = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name,"System.Int32", Convert.ToString(value)}));
					}
				break;
				default:
					theResult = base.SetDataValue(name, value);
					break;
			}
			return theResult;
		}

		/// <summary>
		/// Sets the defaults for this object.
		/// </summary>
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

	}

	/// <summary>
	/// A Collection of RoleRight objects that derives from RoleRightCollectionBase.
	/// </summary>
	[Serializable]
	public class RoleRightCollection: RoleRightCollectionBase, IRoleRightCollection
	{
		/// <summary>
		/// Determines whether the user holds role rights for the specified access id.
		/// </summary>
		/// <returns>true if at least one matching record was found</returns>
public bool HaveRoleRights(Welririx.Core.Data.CDBProvider Provider, Int32 userKey, Int32 accId, ref Core.Result res) {
			bool returnValue = false;
			string theSql;
			theSql = "SELECT rrs.accessid, rrs.rolekey";
			theSql = theSql + " FROM Core_AccessControl.rolerights rrs, Core_AccessControl.roleusers rus";
			theSql = theSql + " WHERE (rrs.rolekey = rus.rolekey) and (rus.usrkey = " + userKey + ") and (rrs.accessid = " + accId + ")";
			DBParameterCollection oParams = null;
			System.Data.DataSet ds = null;
			res = res + DataServices.ExecSQL(Provider, theSql, oParams, ref ds);
			if((res.IsSuccess) && (ds.Tables[0].Rows.Count > 0))
				returnValue = true;
return returnValue;
}

		/// <summary>
		/// Retrieves the role rights matching the where clause into this collection.
		/// </summary>
		/// <param name="Provider">The data provider to use</param>
		/// <param name="oWhere">The where clause describing the role rights to retrieve.</param>
		/// <returns>NoDataFound if no role rights matched</returns>
public Result GetRoleRights(Welririx.Core.Data.CDBProvider Provider, DBOperativeCollection oWhere) {
			Result rVal = Result.Success;
			DataSet oData = null;
			CDBSchema oSchema = null;
			DBOperativeCollection oIDs = new DBOperativeCollection();
			oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessId"));
			oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.Role.RoleKey"));
			DataSource oDS = new DataSource();
			SchemaLoader oLoader = ServerApplication.GetSchemaLoader(Provider);
			rVal = oLoader.GenerateSchemaByCommonID("Core.AccessControl", "RoleRight.AccessId", ref oSchema);
			if (rVal.IsSuccess)
			rVal = oLoader.AddToSchemaByCommonID("Core.AccessControl", "RoleRight.Role", ref oSchema);
			if (rVal.IsSuccess)
				rVal = oDS.Init(oSchema, Provider);
			if(rVal.IsSuccess)
				rVal = oDS.Select_AsSingleTable(oIDs, oWhere, null, null, 0, out oData);
			if(rVal.IsSuccess)	
			{
				DataSetMapper.MapToComponentCollection(oData, this);
				if(oData.Tables[0].Rows.Count == 0)
				{ rVal = Result.NoDataFound; }
			}
			return rVal;
		}

		/// <summary>
		/// Retrieves the access ids of the role rights matching the where clause.
		/// </summary>
		/// <param name="Provider">The data provider to use</param>
		/// <param name="oWhere">The where clause describing the role rights to retrieve.</param>
		/// <param name="accList">The hashtable that contains the accessids returned in the query</param>
		/// <returns>NoDataFound if no role rights matched</returns>
public Result GetRoleRights(Welririx.Core.Data.CDBProvider Provider, DBOperativeCollection oWhere, out Hashtable accList) {
			Result rVal = Result.Success;
			DataSetPager oData = null;
			CDBSchema oSchema = null;
			accList = new Hashtable();
			DBOperativeCollection oIDs = new DBOperativeCollection();
			oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessId"));
			oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.Role.RoleKey"));
			DataSource oDS = new DataSource();
			SchemaLoader oLoader = ServerApplication.GetSchemaLoader(Provider);
			rVal = oLoader.GenerateSchemaByCommonID("Core.AccessControl", "RoleRight.AccessId", ref oSchema);
			if (rVal.IsSuccess)
			rVal = oLoader.AddToSchemaByCommonID("Core.AccessControl", "RoleRight.Role", ref oSchema);
			if (rVal.IsSuccess)
			rVal = oDS.Init(oSchema, Provider);
			if(rVal.IsSuccess)
				rVal = oDS.Select_AsSingleTable(oIDs, oWhere, ref oData);
			if(rVal.IsSuccess)	
			{
				if(oData.Tables[0].Rows.Count == 0)
				{ rVal = Result.NoDataFound; }
				else
				{
					int accessId;
					foreach(DataRow dr in oData.Tables[0].Rows)
					{
						accessId = Provider.GetInt(dr["ACCESSID"]);
						accList[accessId] = accessId;
					}
				}
			}
			return rVal;
		}

		/// <summary>
		/// Retrieves all the accessIds belonging to the specified role.
		/// </summary>
		/// <param name="Provider">The data provider to use</param>
		/// <param name="roleKey">The key of the role.</param>
		/// <param name="accList">The hashtable that contains the accessids returned in the query</param>
		/// <returns>NoDataFound if the role has no access ids</returns>
public Result GetRoleRights(Welririx.Core.Data.CDBProvider Provider, Int32 roleKey, out Hashtable accList) {
			Result rVal = Result.Success;
			accList = new Hashtable();
			IDataReader reader=null;
			rVal = SetupRoleRightsReader(Provider, roleKey, out reader);
			if (rVal.IsSuccess && reader != null)
			{
				try
				{
					rVal = LoadAllRoleRightsFromReader(reader, out accList);
				}
				finally
				{
					if (reader != null)
					{
						try{
							reader.Close();
						}catch(Exception){}
					}
				}
			}
			if (rVal.IsSuccess && accList.Values.Count == 0)
			{
				rVal = Result.NoDataFound;
			}
			return rVal;
		}

		/// <summary>
		/// Deletes the role rights matching the where clause, based off of ROLEKEY and AccessId.
		/// </summary>
public Result DeleteRoleRights(Welririx.Core.Data.CDBProvider Provider, DBOperativeCollection oWhere) {
		Result res = Result.Success;
		DataSetPager ps = null;
		CDBSchema oSchema = null;
		DBOperativeCollection oIDs = new DBOperativeCollection();
		oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessId"));
		oIDs.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.Role.RoleKey"));
		DataSource oDS = new DataSource();
		SchemaLoader oLoader = ServerApplication.GetSchemaLoader(Provider);
		res = oLoader.GenerateSchemaByCommonID("Core.AccessControl", "RoleRight.AccessId", ref oSchema);
		if (res.IsSuccess)
		res = oLoader.AddToSchemaByCommonID("Core.AccessControl", "RoleRight.Role", ref oSchema);
		if (res.IsSuccess)
			res = oDS.Init(oSchema, Provider);
		if(res.IsSuccess)
			res = oDS.Select_AsSingleTable(oIDs, oWhere, ref ps);
		if(res.IsSuccess)	
		{
			if(ps.Tables[0].Rows.Count == 0)
			{ res = Result.NoDataFound; }
			else
			{
				string mySql = null;
				ps.Tables[0].Delete(null, delegate(DataRow theRow)
				{
					mySql = "DELETE FROM Core_AccessControl.rolerights";			
					mySql = mySql + " WHERE ACCESSID = " + Provider.GetInt(theRow["ACCESSID"]) + " AND ROLEKEY= " + Provider.GetInt(theRow["ROLEKEY"]);
					DBParameterCollection parms = null;
					res = DataServices.ExecSQLNonSelect(Provider, mySql, parms);
					if(res.IsSuccess)
					{
						return true;
					}
					else
					{
						throw new ResultException(res);
					}
				});
			}
		}
		return res;
}

		private Result SetupRoleRightsReader(Welririx.Core.Data.CDBProvider Provider, Int32 roleKey, out IDataReader reader)
		{
			Result rVal = Result.Success;
			string mySql = "SELECT ACCESSID FROM CORE_ACCESSCONTROL.ROLERIGHTS " + 
				"WHERE ROLEKEY=" + roleKey.ToString() + " ";
			

			reader = null;
			IDataEngine oEngine = null;
			rVal = DataFactory.GetInstance().GetEngine(Provider, out oEngine);
			if (rVal.IsSuccess)
			{
				rVal = oEngine.CreateDataReader(mySql, ref reader);
				oEngine.Dispose();
			}
			return rVal;
		}

		private Result LoadAllRoleRightsFromReader(IDataReader reader, out Hashtable accessIds)
		{
			Result rVal = Result.Success;
			accessIds = new Hashtable();
			while(reader.Read())
			{
				int accessId = Converter.ConvertToInt32(reader.GetValue(0));
				if (! accessIds.ContainsKey(accessId))
				{
					accessIds.Add(accessId, accessId);
				}
			}
			return rVal;
		}
	}	
}
