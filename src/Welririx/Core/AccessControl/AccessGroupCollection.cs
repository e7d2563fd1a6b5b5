/*
 * Loads access groups whose key is above 999, filtered by the configured low and high access
 * versions. It loads them either into this collection, through a schema-driven DataSource query,
 * or into a Hashtable or ArrayList of PermissionName entries read from raw SQL. The list overloads
 * share SetupAllAccessGroupsReader, which builds the SQL and opens the reader, and
 * LoadAllAccessGroupsFromReader, which turns rows into entries; the overloads themselves close the
 * reader. CopyGroups recursively copies a group's items and child groups under another group,
 * using a ref counter of recursion depth so only the depth-zero call begins and commits the
 * transaction.
 */
using System;
using System.Collections;
using System.Data;
using Welririx.Core.Logging;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Configuration;
using Welririx.Core.Security.Principal;
using Welririx.Core.Security.Cryptography;
using Welririx.Core.Data.Engine;
using Welririx.Core.Business;

namespace Welririx.Core.AccessControl
{
	[Serializable]
	public class AccessGroupCollection : AccessGroupCollectionBase, IAccessGroupCollection
	{
		#region AccessControls

		//Called for loop through all the user permissions
		public Result GetallAccessGroups(CDBProvider Provider)
		{
			Result result=Result.Success;
			
			DataSet objDataSet = null;
			CDBSchema cdbSchema = null;
			DBOperativeCollection dbOperRequest = new DBOperativeCollection();
			dbOperRequest.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.AccessGroupKey"));
			dbOperRequest.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.AccessGroupName"));
			dbOperRequest.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.AccessGroupParent.AccessGroupKey"));
			dbOperRequest.Add (new IDOperativeByCommonID("Core.AccessControl","AccessGroup.Display"));

			DBOperativeCollection dbOperKeys = new DBOperativeCollection();
			dbOperKeys.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.AccessGroupKey",ComparisonOperator.Greater,999));

			DBOperativeCollection dbOperOrder = new DBOperativeCollection();
			dbOperOrder.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.AccessGroupParent.AccessGroupKey"));
		  
			DBOperativeCollection dbVersionOp;
			// Adds a nested pair, the OR of "LowVersion is null" and "LowVersion <= configured
			// value", to the key filter. Groups with no low bound always pass, matching the SQL
			// built in SetupAllAccessGroupsReader.
			if(dbOperKeys != null && ServerApplication.SysConfig.LowAccessVersion != "")
			{
				dbVersionOp = new DBOperativeCollection();
				dbVersionOp.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.LowVersion",ComparisonOperator.Is,"null"));
				dbVersionOp.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.LowVersion",ComparisonOperator.LessThanOrEqual,ServerApplication.SysConfig.LowAccessVersion));
				dbOperKeys.Add(new IDOpNestCollection(dbVersionOp,Concatinator.Or,Concatinator.And));
			}
			// A group passes when HighVersion is null or strictly greater than the configured
			// value, so a group whose HighVersion equals that value is left out.
			if(dbOperKeys != null && ServerApplication.SysConfig.HighAccessVersion != "")
			{
				dbVersionOp = new DBOperativeCollection();
				dbVersionOp.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.HighVersion",ComparisonOperator.Is,"null"));
				dbVersionOp.Add(new IDOperativeByCommonID("Core.AccessControl","AccessGroup.HighVersion",ComparisonOperator.Greater,ServerApplication.SysConfig.HighAccessVersion));
				dbOperKeys.Add(new IDOpNestCollection(dbVersionOp,Concatinator.Or,Concatinator.And));
			}
				
			DataSource ds = new DataSource();

			SchemaLoader schemaLoader = ServerApplication.GetSchemaLoader(Provider);
			//shortcut method to load the schema by CommonID
			//returns Result Success object if OK and passes schema as a 'ref' parameter
			result = schemaLoader.GenerateSchemaByCommonID("Core.AccessControl","AccessGroup",ref cdbSchema);
	
			//Set up the DataSource
			if (result.IsSuccess) result = ds.Init(cdbSchema,Provider);
			if (result.IsSuccess) result = ds.Select_AsSingleTable(dbOperRequest,dbOperKeys,dbOperOrder,null,0,out objDataSet);

			if(result.IsSuccess)
			{
				// Mapping runs before the row count check, so the collection is filled (possibly
				// with nothing) even when the result becomes NoDataFound.
				DataSetMapper.MapToComponentCollection(objDataSet,this);
				if(objDataSet.Tables[0].Rows.Count==0)
				{
					result = Result.NoDataFound;
				}
			}
			return result;
		}

		public Result GetallAccessGroups(CDBProvider Provider, out Hashtable grpList)
		{
			Result result = Result.Success;

			grpList = new Hashtable();
			IDataReader reader;

			result = SetupAllAccessGroupsReader( Provider, out reader);
			// A failed setup skips loading and keeps its failure code; grpList then stays as the
			// empty table created above.
			if (result.IsSuccess && reader != null)
			{
				try
				{
					result = LoadAllAccessGroupsFromReader( reader, out grpList);
				}
				finally
				{
					// Errors from Close are swallowed so they cannot replace the result of the
					// load.
					try
					{
						reader.Close();
					}
					catch{}
				}
			}
			// An empty table turns success into NoDataFound; a failure result is left as it is.
			if (result.IsSuccess && grpList.Values.Count == 0)
			{
				result = Result.NoDataFound;
			}
			return result;
		}

		public Result GetallAccessGroups(CDBProvider Provider, out ArrayList grpList)
		{
			Result result = Result.Success;

			grpList = new ArrayList();
			IDataReader reader;

			result = SetupAllAccessGroupsReader( Provider, out reader);
			if (result.IsSuccess && reader != null)
			{
				try
				{
					result = LoadAllAccessGroupsFromReader( reader, out grpList);
				}
				finally
				{
					if (reader != null)
					{
						try
						{
							reader.Close();
						}
						catch{}
					}
				}
			}
			// Same rule as the Hashtable overload: no rows on success gives NoDataFound.
			if (result.IsSuccess && grpList.Count == 0)
			{
				result = Result.NoDataFound;
			}
			return result;
		}
		
		#endregion

		/// <summary>
		/// Copies the items of group sur to group des, then recreates each child group of sur under
		/// des and recurses into it. Pass firstTime as 0 from the top.
		/// </summary>
		public Result CopyGroups(int sur, int des, ref int firstTime)
		{
			Result result = Result.Success;

			// Only the depth-zero call begins the transaction; recursive calls run inside it.
			if(firstTime == 0)
			{
				result = GetProvider().BeginTransaction("CopyGroups");
			}
			if (result.IsSuccess)
			{
				IAccessItemCollection items = (IAccessItemCollection)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItemCollection", null, UserInfo);
				items.AccessGroup = sur;
				items.GroupPermission = false;
				result = items.Load();

				// Load may return NoDataFound with IsSuccess true, so the code is compared to skip
				// copying when the source has no items.
				if(result.IsSuccess && result.Code != Result.NoDataFound.Code)
				{
					foreach (IAccessItem acci in items)
					{
						IAccessItem newAccItem = (IAccessItem)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem", null, UserInfo);
						newAccItem.AccessName = acci.AccessName;
						newAccItem.GroupPermission = acci.GroupPermission;
						newAccItem.AccessGroup.AccessGroupKey = des;
						newAccItem.SourceId = acci.SourceId;
						newAccItem.LowVersion = acci.LowVersion;
						newAccItem.HighVersion = acci.HighVersion;
						result = newAccItem.Add();
						if(result.HasFailed)
						{
							break;
						}
					}

				}	

				if (result.IsSuccess)
				{
					IAccessGroupCollection grps = (IAccessGroupCollection)ServerApplication.NewComponent(this.MonikerName , null, UserInfo);
					grps.AccessGroupParent = sur;
					result = grps.Load();

					if(result.IsSuccess && result.Code != Result.NoDataFound.Code)
					{
						foreach (IAccessGroup acc in grps)
						{
							IAccessGroup newAccGroup = (IAccessGroup)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup", null,UserInfo);
							newAccGroup.AccessGroupName = acc.AccessGroupName;
							// Copied groups are always shown, whatever the source group's Display
							// value.
							newAccGroup.Display = true;
							newAccGroup.AccessGroupParent.AccessGroupKey = des;
							newAccGroup.IsVirtual = acc.IsVirtual;
							newAccGroup.SourceGroupKey = acc.SourceGroupKey;
							newAccGroup.LowVersion = acc.LowVersion;
							newAccGroup.HighVersion = acc.HighVersion;
							result = newAccGroup.Add();

							if(result.HasFailed)
							{
								break;
							}
							// Example: the outer call at 0 raises the counter to 1 before
							// recursing. The child, on success, sees 1 and lowers it back to 0, so
							// the outer call commits after its loop. A grandchild raises it to 2
							// and returns it to 1.
							firstTime = firstTime + 1;
							result=CopyGroups(acc.AccessGroupKey, newAccGroup.AccessGroupKey, ref firstTime);
							if(!result.IsSuccess)
							{
								break;
							}
						}	
					}
				}
				// Commits only at depth zero; deeper levels just undo their increment so the
				// caller sees its own depth again.
				if (result.IsSuccess && firstTime==0)
				{
					result = GetProvider().Commit("CopyGroups");
				}
				else if (result.IsSuccess && firstTime != 0)
				{
					firstTime = firstTime - 1;
				}//If last action is still not done, wait to finish.
				else
				{
					// A failure at any depth rolls back. The failed result is returned to the
					// enclosing call, which then reaches this branch too.
					GetProvider().Rollback("CopyGroups");
				}
			}
			return result;
		}
		#region Private Methods
		private Result SetupAllAccessGroupsReader(CDBProvider Provider, out IDataReader reader)
		{
			Result result = Result.Success;
			// Raw SQL counterpart of the DataSource filter in the first overload; the column order
			// here fixes the ordinals read by the loaders.
			string sSql="SELECT GROUPKEY,GROUPNAME,PARENTKEY,DISPLAY FROM CORE_ACCESSCONTROL.ACCESSGROUPS ";
			string sWhere="WHERE GROUPKEY>999 ";
			// add on any limits where access group is required
			if (ServerApplication.SysConfig.LowAccessVersion != "")
			{
				// Single quotes in the configured value are doubled so it stays inside the SQL
				// string literal.
				sWhere +="AND (LOVERSION IS NULL OR LOVERSION <= '"+ServerApplication.SysConfig.LowAccessVersion.Replace("'", "''")+"') ";
			}
			if (ServerApplication.SysConfig.HighAccessVersion != "")
			{
				sWhere +="AND (HIVERSION IS NULL OR HIVERSION > '"+ServerApplication.SysConfig.HighAccessVersion.Replace("'", "''")+"') ";
			}
			sSql = sSql+sWhere;
			// Stays null when no engine is obtained; callers check for null before reading.
			reader = null; 
			IDataEngine dataEngine=null;
			result=DataFactory.GetInstance().GetEngine(Provider, out dataEngine);
			if(result.IsSuccess)

			{
				result = dataEngine.CreateDataReader(sSql,ref reader);
				// The engine is disposed once the reader exists; the reader is handed back open
				// and the caller must close it.
				dataEngine.Dispose();
			}
			return result;
		}
		private Result LoadAllAccessGroupsFromReader(IDataReader reader, out Hashtable grpList)
		{
			Result result = Result.Success;
			grpList = new Hashtable();
			
			while (reader.Read())
			{
				PermissionName pname = new PermissionName();
				// The group key is the Hashtable key, so a second row with the same key makes Add
				// throw.
				int key = Converter.ConvertToInt32(reader.GetValue(0));
				pname.GroupKey = key;
				pname.GroupName = reader.GetString(1);
				pname.GroupParent = Converter.ConvertToInt32(reader.GetValue(2));
				// Display is false only for exactly "N"; any other value, such as "Y" or "n",
				// leaves it true.
				string showThis = reader.GetString(3);
				pname.Display = true;
				if (showThis == "N")
				{
					pname.Display =false;
				}
				grpList.Add(key, pname);
			}
			return result;
		}
		private Result LoadAllAccessGroupsFromReader(IDataReader reader, out ArrayList grpList)
		{
			Result result = Result.Success;
			grpList = new ArrayList();
			while (reader.Read())
			{
				PermissionName pname = new PermissionName();
				pname.GroupKey = Converter.ConvertToInt32(reader.GetValue(0));
				pname.GroupName = reader.GetString(1);
				pname.GroupParent = Converter.ConvertToInt32(reader.GetValue(2));
				string showThis = reader.GetString(3);
				pname.Display = true;
				if (showThis == "N")
				{
					pname.Display =false;
				}
				// The list keeps the reader's row order and allows repeated keys, unlike the
				// Hashtable overload.
				grpList.Add(pname);
			}
			return result;
		}
		#endregion
	}

	/// <summary>
	/// This class is used by menus
	/// </summary>
	[Serializable]
	public class PermissionName : IPermissionName
	{
		/// <summary>
		/// pKey and group hold a group's own key and its parent's key, as filled by the reader
		/// loaders.
		/// </summary>
		private int			pKey;
		private string		pName;
		private int			group;
		private bool		display;
		#region Properties
		public int GroupKey
		{
			get {return pKey;}
			set {pKey = value;}
		}
		public string GroupName
		{
			get {return pName;}
			set {pName = value;}
		}
		public int GroupParent
		{
			get {return group;}
			set {group = value;}
		}
		public bool Display
		{
			get {return display;}
			set {display = value;}
		}
		#endregion
	}		  
}
