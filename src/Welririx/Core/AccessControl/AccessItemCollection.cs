/*
 * Loads access items from the database, either into this collection or into plain lists, and keeps
 * only items whose low and high version bounds fit the configured LowAccessVersion and
 * HighAccessVersion. The no-argument GetallAccessItems and GetAccessItemsByRoleKey fill this
 * collection. GetAccessItemsByParentKey returns access ids in a list. The ArrayList overload of
 * GetallAccessItems builds raw SQL, reads it with a data reader and passes the rows to
 * LoadAllAccessItemsFromReader. The schema-based methods chain Result values, so a failed step
 * skips the later ones, and an empty first table turns into NoDataFound.
 */
using System;
using System.Data;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Engine;
using Welririx.Core.Business;
using Welririx.Core.Data.Operations;

namespace Welririx.Core.AccessControl
{
    [Serializable()]
    public class AccessItemCollection : AccessItemCollectionBase, IAccessItemCollection
    {
        /// <summary>
        /// The value is stored as the strings "Y" and "N". Any stored string other than "Y" reads
        /// as false, and the setter writes "N" for false.
        /// </summary>
        public bool GroupPermission
        {
            get { return ((string)GetDataValue("GROUPPERMISSION") == "Y"); }
            set { SetDataValue("GROUPPERMISSION", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Selects the id, name, group key and group permission of each access item that passes the
        /// version bounds, then maps the rows into this collection.
        /// </summary>
        public Result GetallAccessItems(CDBProvider Provider)
        {
            Result oRes = Result.Success;

            DataSet oDs = null;
            CDBSchema oSchema = null;
            DBOperativeCollection oSelectFields = new DBOperativeCollection();
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.AccessId"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.AccessName"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.AccessGroup.AccessGroupKey"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.GroupPermission"));

            DBOperativeCollection oAccessVersion = new DBOperativeCollection();
            // Both version settings start empty, so this where collection stays empty and the
            // select has no version condition.
            AddEffectiveVersion(oAccessVersion);
            DataSource oDataSrc = new DataSource();
            SchemaLoader oScLd = ServerApplication.GetSchemaLoader(Provider);
            // The schema comes from the AccessItem.AccessGroup path, which the AccessGroupKey
            // select field above refers to.
            oRes = oScLd.GenerateSchemaByCommonID("Core.AccessControl", "AccessItem.AccessGroup", ref oSchema);
            if (oRes.IsSuccess) oRes = oDataSrc.Init(oSchema, Provider);
            if (oRes.IsSuccess)
                oRes = oDataSrc.Select_AsSingleTable(oSelectFields, oAccessVersion, out oDs);

            if (oRes.IsSuccess)
            {
                // Map from data set
                DataSetMapper.MapToComponentCollection(oDs, this);
                // Mapping runs before this check, so an empty result still goes through the mapper
                // and is reported only by NoDataFound.
                if (oDs.Tables[0].Rows.Count == 0) oRes = Result.NoDataFound;
            }

            return oRes;
        }

        /// <summary>
        /// Appends up to two nested groups to oWhere, each ANDed to the rest. The low group admits
        /// items whose LowVersion is null or at most LowAccessVersion. The high group admits items
        /// whose HighVersion is null or strictly greater than HighAccessVersion, so an item whose
        /// HighVersion equals the setting is left out. This is the same shape the ArrayList
        /// overload writes as SQL text.
        /// </summary>
        internal static void AddEffectiveVersion(DBOperativeCollection oWhere)
        {
            // Only an empty setting skips this bound, and each bound is tested separately.
            if (ServerApplication.SysConfig.LowAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.LessEqual, ServerApplication.SysConfig.LowAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }

            if (ServerApplication.SysConfig.HighAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.Greater, ServerApplication.SysConfig.HighAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }
        }


        /// <summary>
        /// Get permission information, including name, id, group id.
        /// </summary>
        /// <param name="itemList">list of PermissionName</param>
        public Result GetallAccessItems(CDBProvider Provider, out ArrayList itemList)
        {
            Result result = Result.Success;
            string sqlClause;
            string strFilter;
            IDataReader reader=null;
            IDataEngine oEng = null;

			// The column order here must match the indexes 0 to 3 that
			// LoadAllAccessItemsFromReader reads. Reordering the columns would put values into the
			// wrong fields.
			sqlClause = "SELECT ACCESSID,ACCESSNAME,ACCESSGROUPKEY,GROUPPERMISSION FROM CORE_ACCESSCONTROL.ACCESSITEMS ";
			// Unlike the schema-based queries, this one also drops rows whose ACCESSID is 0 or 1.
			strFilter = "WHERE ACCESSID>1 ";
			
			if (ServerApplication.SysConfig.LowAccessVersion != "") // Only select role of the loaded version 
			{
				// A null setting passes the != "" test, so ?? stops Replace from throwing.
				// Doubling quotes keeps the version inside the literal: a value of 1'2 becomes
				// '1''2'.
				strFilter += "AND (LOVERSION IS NULL OR LOVERSION <= '" + (ServerApplication.SysConfig.LowAccessVersion ?? "").Replace("'", "''") + "') ";
			}

			if (ServerApplication.SysConfig.HighAccessVersion != "") // Only select role of the loaded version 
			{
				// Strict > matches the high bound used by AddEffectiveVersion.
				strFilter += "AND (HIVERSION IS NULL OR HIVERSION > '" + (ServerApplication.SysConfig.HighAccessVersion ?? "").Replace("'", "''") + "') ";
			}

			sqlClause += strFilter;

            result = DataFactory.GetInstance().GetEngine(Provider, out oEng);
            if (result.IsSuccess) result = oEng.CreateDataReader(sqlClause, ref reader);
            // The list is assigned before the success check so the out parameter is an empty list
            // even when the engine or reader fails; the loader then replaces it.
            itemList = new ArrayList();
            if (result.IsSuccess && reader != null)
            {
                try
                {
                    LoadAllAccessItemsFromReader(reader, out itemList);
                }
                finally
                {
                    // Exceptions from Close are swallowed so the engine below is still disposed.
                    if (reader != null) try { reader.Close(); }
                        catch (Exception) { }
                    if (oEng != null) oEng.Dispose();
                }
            }
            else if (oEng != null) oEng.Dispose();

            return result;
        }

        /// <summary>
        /// Maps each row into a PermissionName. ACCESSID goes to GroupKey, the name goes to
        /// GroupName ("" when it is not a string), and the group key goes to GroupParent. Display
        /// is false only for exactly "N". So "", null or "Y" all display, while the GroupPermission
        /// property reads "" as false. Always returns Success.
        /// </summary>
        private Result LoadAllAccessItemsFromReader(IDataReader reader, out ArrayList itemList)
        {
            Result result = Result.Success;
            itemList = new ArrayList();
            while (reader.Read())
            {
                object value = null;
                PermissionName item = new PermissionName();
                item.GroupKey = Converter.ConvertToInt32(reader.GetValue(0));
                value = reader.GetValue(1);
                if (value is string) item.GroupName = (string)(value);
                else item.GroupName = "";
                item.GroupParent = Converter.ConvertToInt32(reader.GetValue(2));
                value = reader.GetValue(3);
                string groupPermission = "";
                if (value is string) groupPermission = (string)(value);
                item.Display = true;
                if (groupPermission == "N")
                    item.Display = false;
                itemList.Add(item);
            }
            return result;
        }
        /// <summary>
        /// Fills this collection with the access items that match the caller's conditions.
        /// </summary>
        public Result GetAccessItemsByRoleKey(CDBProvider Provider, DBOperativeCollection oWhere)
        {
            Result oRes = Result.Success;

            DataSet oDs = null;
            CDBSchema oSchema = null;
            DBOperativeCollection oSelectFields = new DBOperativeCollection();
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessId"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessName"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessGroup.AccessGroupKey"));
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleRight.AccessId.GroupPermission"));

            // The version groups are added to the caller's own collection, so reusing the same
            // oWhere adds them again. When oWhere is null, no version filter is applied at all.
            if (oWhere != null && ServerApplication.SysConfig.LowAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.LessEqual, ServerApplication.SysConfig.LowAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }

            if (oWhere != null && ServerApplication.SysConfig.HighAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.Greater, ServerApplication.SysConfig.HighAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }

            DataSource oDataSrc = new DataSource();
            SchemaLoader oScLd = ServerApplication.GetSchemaLoader(Provider);
            oRes = oScLd.GenerateSchemaByCommonID("Core.AccessControl", "RoleRight.AccessId.AccessGroup", ref oSchema);
            // RoleRight.Role is added to the schema only after the access-group path loads.
            if (oRes.IsSuccess) oRes = oScLd.AddToSchemaByCommonID("Core.AccessControl", "RoleRight.Role", ref oSchema);
            if (oRes.IsSuccess) oRes = oDataSrc.Init(oSchema, Provider);
            if (oRes.IsSuccess)
                oRes = oDataSrc.Select_AsSingleTable(oSelectFields, oWhere, null, null, 0, out oDs);

            if (oRes.IsSuccess)
            {
                // Map from data set
                DataSetMapper.MapToComponentCollection(oDs, this);
                if (oDs.Tables[0].Rows.Count == 0) oRes = Result.NoDataFound;
            }

            return oRes;
        }

        /// <summary>
        /// Returns only the matching access ids as integers in myAccList and leaves this collection
        /// untouched. myAccList is created first, so it is an empty list on any failure.
        /// </summary>
        public Result GetAccessItemsByParentKey(CDBProvider Provider, DBOperativeCollection oWhere, out ArrayList myAccList)
        {
            Result oRes = Result.Success;

            DataSetPager oDSet = null; 
            CDBSchema oSchema = null;
            myAccList = new ArrayList();
            DBOperativeCollection oSelectFields = new DBOperativeCollection();
            oSelectFields.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.AccessId"));

            if (oWhere != null && ServerApplication.SysConfig.LowAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.LowVersion", ComparisonOperator.LessEqual, ServerApplication.SysConfig.LowAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }

            if (oWhere != null && ServerApplication.SysConfig.HighAccessVersion != "") // Only select role of the loaded version 
            {
                DBOperativeCollection oNestedWhere = new DBOperativeCollection();
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.IsNull, "null"));
                oNestedWhere.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem.HighVersion", ComparisonOperator.Greater, ServerApplication.SysConfig.HighAccessVersion));
                oWhere.Add(new IDOpNestCollection(oNestedWhere, Concatinator.Or, Concatinator.And));
            }

            DataSource oDataSrc = new DataSource();
            SchemaLoader oScLd = ServerApplication.GetSchemaLoader(Provider);
            // The schema starts from AccessItem itself, and AccessItem.AccessGroup is added only
            // if that succeeds.
            oRes = oScLd.GenerateSchemaByCommonID("Core.AccessControl", "AccessItem", ref oSchema);
            if (oRes.IsSuccess) oRes = oScLd.AddToSchemaByCommonID("Core.AccessControl", "AccessItem.AccessGroup", ref oSchema);
            if (oRes.IsSuccess) oRes = oDataSrc.Init(oSchema, Provider);

            if (oRes.IsSuccess)
            {
                oDataSrc.MaxRecords = 0;
                oRes = oDataSrc.Select_AsSingleTable(oSelectFields, oWhere, ref oDSet);
            }

            if (oRes.IsSuccess)
            {
                // On success each row's ACCESSID is converted through Provider.GetInt. The column
                // name must match the AccessItem.AccessId select field.
                if (oDSet.Tables[0].Rows.Count == 0)
                    oRes = Result.NoDataFound;
                else
                    //get all access item under this parent access item.
                    foreach (DataRow item in oDSet.Tables[0].Rows)
                        myAccList.Add(Provider.GetInt(item["ACCESSID"]));
            }

            return oRes;
        }
    }
}
