using System;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Defines properties and behaviors specific to the <see cref="AccessItem" /> class.
	/// </summary>
	[Serializable()]
	public class AccessItem : AccessItemBase, IAccessItem
	{
		public const string ACCESSGROUPKEY = "ACCESSGROUPKEY";
		public const string ACCESSNAME = "ACCESSNAME";
		public const string GROUPPERMISSION = "GROUPPERMISSION";
		public const string HIVERSION = "HIVERSION";
		public const string LOVERSION = "LOVERSION";
		public const string SOURCEID = "SOURCEID";

#region Public API


		/// <summary>
		/// Read only property.<br></br>Provides public access to the <see cref="AccessItem" /> internal 
		/// data member ACCESSGROUPKEY.
		/// </summary>
		/// <value><b>Type:</b> <c>System.Int32</c><br></br>An <c>int</c> containing the value of the current entity.</value>
		public int GroupKey
		{
			get { return (int)GetDataValue("ACCESSGROUPKEY"); }
		}


		/// <summary>
		/// Read only property.<br></br>Provides public access to the maximum length of the AccessName.
		/// </summary>
		/// <value><b>Type:</b> <c>System.Int32</c><br></br>An <c>int</c> containing the value of the maximum length of item.</value>
		public int AccessNameColumnLength
		{
			get 
			{ 
				int columnLen = 0;
				SchemaTable aTable;
				// The length stays 0 when the schema table cannot be loaded or has no ACCESSNAME
				// column, so callers cannot tell those cases from a zero length.
				Result r = GetTheSchemaTable(out aTable);
		        if (r.IsSuccess)
				{   
                    SchemaColumn aCol = aTable.Columns.GetByName("ACCESSNAME");
					if(aCol != null)  columnLen = aCol.Length;
				}
				return columnLen;
			}
		}

      /// <summary>
        /// This method is performed to load the AccessItem using AccessGroup for the passed column and its value
      /// </summary>
        /// <param name="Provider">DBProvider</param>
        /// <param name="oWhere">DBOperativeCollection</param>
        /// <returns>Result</returns>
        public Result GetGroupAccessItem(CDBProvider Provider, DBOperativeCollection oWhere)
		{
            Result r = Result.Success;
            DataSetPager aDataSetPager = null;
            CDBSchema aCDBSchema = null;
            DBOperativeCollection aCDBOperativeCollection = new DBOperativeCollection();
            aCDBOperativeCollection.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessItem"));
            DataSource oDataSource = new DataSource();
			SchemaLoader aSchemaLoader = ServerApplication.GetSchemaLoader(Provider);
            r = aSchemaLoader.GenerateSchemaByCommonID("Core.AccessControl", "AccessItem.AccessGroup", ref aCDBSchema);

			if (r.IsSuccess)
			{
                r = oDataSource.Init(aCDBSchema, Provider);
            }
						 
			if (r.IsSuccess)
			{
                r = oDataSource.Select_AsSingleTable(aCDBOperativeCollection, oWhere, ref aDataSetPager);
            }
			
			if (r.IsSuccess)
			{
                // Only the first matching row is mapped onto this item and further rows are
                // ignored. When no rows match, NoDataFound is returned and nothing is mapped.
                if (aDataSetPager.Tables[0].Rows.Count == 0)
				{
					r = Result.NoDataFound;
				}
				else
				{
					Welririx.Core.Data.Mapping.DataRowMapper.MapToComponent(aDataSetPager.Tables[0].Rows[0], this);	
				}
			}
			return r;
		}

		public Result GetPermissionNode(out IPermissionName aNode)
		{
			Result r = Result.Success;
			aNode = new PermissionName();
			// The item is presented as a node under its group: its own id is the node key and its
			// group key is the node parent. This is the same mapping LoadAllAccessItemsFromReader
			// uses.
			aNode.GroupKey = this.AccessId;
			aNode.GroupName = this.AccessName;
			aNode.GroupParent = this.GroupKey;
			aNode.Display =	this.GroupPermission;
			return r;
		}

        /// <summary>
        /// The add.
        /// </summary>
        /// <returns>
        ///   <c>Result</c>.
        /// </returns>
        public override Result Add()
		{
			Result r = Result.Success;
			// The same transaction name is passed to begin, commit and roll back, so all three
			// must stay in step.
			r = BeginTransaction("A_1018_2934");
			if (r.IsSuccess)
			{
				try
				{                   
                    r = AddInternal();
                    if (r.IsSuccess)
                    {   
                        r = CommitTransaction("A_1018_2934");
                    }
                    else
                    {
						// Using += keeps the failing result from AddInternal and appends the
						// rollback outcome rather than replacing it.
						r += RollBackTransaction("A_1018_2934");
					}
				}
				catch (Exception ex)
				{
					// The rollback runs before the exception is recorded, and error 2031 is added
					// to whatever the rollback returned.
					r += RollBackTransaction("A_1018_2934");
					r += new Result(2031, ResultSeverity.Error, ex);
				}
			}
			return r;
		}


        /// <summary>
        /// The update.
        /// </summary>
        /// <returns>
        ///   <c>Result</c>.
        /// </returns>
        public override Result Update()
		{
			Result r = Result.Success;
			r = BeginTransaction("U_1018_2934");
			if (r.IsSuccess)
			{
				try
				{
					r = UpdateInternal();
					if (r.IsSuccess)
					{
						r = CommitTransaction("U_1018_2934");
						if (r.IsSuccess)
						{
							// Access caches are cleared only after a successful commit, and a
							// failed clear is appended to the success result.
							r += UserInfo.ClearAccessCaches();
						}						
					}
					else
					{
						r += RollBackTransaction("U_1018_2934");
					}
				}
				catch (Exception ex)
				{
					r += RollBackTransaction("U_1018_2934");
					r += new Result(2032, ResultSeverity.Error, ex);
				}
			}
			return r;
		}


        /// <summary>
        /// The delete.
        /// </summary>
        /// <returns>
        ///   <c>Result</c>.
        /// </returns>
        public override Result Delete()
		{
			Result r = Result.Success;
			r = BeginTransaction("D_1018_2934");
			if (r.IsSuccess)
			{
				try
				{
					r = DeleteInternal();
					if (r.IsSuccess)
					{
						r = CommitTransaction("D_1018_2934");
						if (r.IsSuccess)
						{
							// As in Update, caches are cleared only once the delete has committed.
							r += UserInfo.ClearAccessCaches();
						}
					}
					else
					{
						r += RollBackTransaction("D_1018_2934");
					}
				}
				catch (Exception ex)
				{
					r += RollBackTransaction("D_1018_2934");
					r += new Result(2033, ResultSeverity.Error, ex);
				}
			}
			return r;
		}


        /// <summary>
        /// The add unique properties to where clause.
        /// </summary>
        /// <param name="where">
        /// The where.
        /// </param>
        protected override void AddUniquePropertiesToWhereClause(DBOperativeCollection where)
		{
			DBRefCollection uniqueNameRefs = new DBRefCollection();

			uniqueNameRefs.Add(new DBRef(this.m_sTableName, "ACCESSGROUPKEY"));
			uniqueNameRefs.Add(new DBRef(this.m_sTableName, "ACCESSNAME"));

			ComponentUtils.AddValidValues(this, uniqueNameRefs, where);

			// The version filter is added only when some unique value was present, so an item with
			// no group key or name leaves the where clause empty.
			if(where.Count > 0)
			{
				AccessItemCollection.AddEffectiveVersion(where);	
			}
		}
#endregion
	}
}
