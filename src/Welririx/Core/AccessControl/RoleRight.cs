using System;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Data.StmtHandler.SqlBuilder;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Class that defines properties and methods for the RoleRight table.
	/// </summary>
	/// <remarks>
	/// <para>
	/// <list type="table">
	/// 	<item>
	/// 		<term>Product Name</term>
	/// 		<description>Enterprise Information Framework</description>
	/// 	</item>
	/// 	<item>
	/// 		<term>Product Version</term>
	/// 		<description>6.1 Platinum (PR 2022556)</description>
	/// 	</item>
	/// </list>
	/// 
	/// Table Description: Access Rights table.  Defines the relationship between Roles and AccessItems.  If an object does not exist in the AccessRights table, by default the User that is logged in has permission to use the object it represents.
	/// </para>
	/// </remarks>
	[Serializable]
	public class RoleRight : RoleRightBase, IRoleRight
	{
		private ITableInfoSqlBuilder _builder;

		/// <summary>
		/// Gets the SQL Builder object.
		/// </summary>
		private ITableInfoSqlBuilder Builder
		{
			get
			{
				// Created on first use from the current user's default provider.
				if (_builder == null)
					_builder = UserInfo.UsersDefaultProvider.SqlBuilder.CreateInsertBuilder<IRoleRight>();

				return _builder;
			}
		}

		/// <summary>
		/// Adds the persistent representation of a component to the Db.
		/// </summary>
		/// <returns></returns>
        [ClientVisibility(ClientVisibility.VisibilityLevel.All)]
        [Obsolete("This method has been deprecated, use the Add method")]
        public Result AddRolePermission()
        {
            // Add wraps the insert in its own transaction.
            return Add();
        }

        /// <summary>
		/// Insert role rights in the database.
        /// </summary>
        /// <param name="provider">The database provider</param>
        /// <param name="role">The role key</param>
        /// <param name="rightList">List of right ids</param>
        /// <returns>Result indicating whether or not this operation was successful.</returns>
        public Result AddRoleRights(CDBProvider provider, int role, ArrayList rightList)
		{
			var Return = Result.Success;

		    try
		    {
			    var username = UserInfo.UserName;

                // With an empty list the loop does nothing, but Execute still runs on a newly
                // created builder with no values set.
                foreach (var right in rightList)
                {
                    if (right == null)
                    {
                        Return = new Result(2003, ResultSeverity.Error, "An AccessItem in the collection is null.  Provide a valid AccessItem reference.");
                        // A null entry stops the loop, and Execute below is then skipped, so
                        // nothing from this call is inserted.
                        break;
                    }
                    // Every right sets its values on the same builder, and the builder is executed
                    // only once, after the loop.
                    Builder.SetValueFor("ADDBY", username, typeof(string))
                        .SetValueFor("ADDDTTM", DateTime.Now, typeof(DateTime))
                        .SetValueFor("ACCESSID", Convert.ToInt32(right), typeof(int))
                        .SetValueFor("ROLEKEY", role, typeof(int));
                }

			    var recordsAffected = 0;
			    if (Return.IsSuccess) Return = Return + Builder.Execute(false, ref recordsAffected);
		    }
		    catch (Exception ex)
		    {
                Return = new Result(-1, ResultSeverity.Error, ex);
            }
		    finally
		    {
		        // Cleared even after a failure, so the next AddRoleRights call starts from a new
		        // insert builder and not from values left by this one.
		        _builder = null;
		    }

			return Return;
		}

        /// <summary>
        /// Insert role rights in the database.
        /// </summary>
        /// <param name="role">The access role</param>
        /// <param name="accessItems">The collection of access items</param>
        /// <returns>Result indicating whether or not this operation was successful.</returns>
        public Result AddRoleRights(AccessRole role, AccessItemCollection accessItems)
        {
            var Return = Result.Success;

            try
		    {
                var provider = role.GetProvider();

                // With no provider the method inserts nothing and returns Success.
                if (provider != null)
                {
                    var itemList = new ArrayList();

                    foreach (AccessItem item in accessItems)
                        itemList.Add(item.AccessId);

                    Return = AddRoleRights(provider, role.RoleKey, itemList);
                }
            }
            catch (Exception ex)
            {
                Return = new Result(-1, ResultSeverity.Error, ex);
            }

            return Return;
        }

		/// <summary>
		/// Adds a record to the database with values for primary keys not yet set.
		/// </summary>
		public override Result Add()
		{
			Result Return = Result.Success;
			// The same transaction name is passed to begin, commit and rollback so that they all
			// act on one transaction.
			Return = BeginTransaction("A_1018_2933");
			if (Return.IsSuccess)
			{
				try
				{
					Return = AddInternal();
					if(Return.IsSuccess)
					{
						Return = CommitTransaction("A_1018_2933");
					}
					else
						Return += RollBackTransaction("A_1018_2933");
				}
				catch (Exception oException)
				{
					// The rollback runs before error 2031 is appended; both end up in the returned
					// Result.
					Return += RollBackTransaction("A_1018_2933");
					Return += new Result(2031, ResultSeverity.Error, oException);
				}
			}
			return Return;
		}

		/// <summary>
		/// Commits changes to database with values for primary keys not yet set.
		/// </summary>
		public override Result Update()
		{
			Result Return = Result.Success;
			Return = BeginTransaction("U_1018_2933");
			if (Return.IsSuccess)
			{
				try
				{
					Return = UpdateInternal();
					
					if(Return.IsSuccess)
						Return = CommitTransaction("U_1018_2933");
					else
						Return += RollBackTransaction("U_1018_2933");
				}
				catch (Exception oException)
				{
					Return += RollBackTransaction("U_1018_2933");
					Return += new Result(2032, ResultSeverity.Error, oException);
				}
			}

			return Return;
		}

		/// <summary>
		/// Removes from the Db the persistent representation of a component.
		/// </summary>
		public override Result Delete()
		{
			Result Return = Result.Success;
			Return = BeginTransaction("D_1018_2933");
			if (Return.IsSuccess)
			{
				try
				{
					Return = DeleteInternal();
					if(Return.IsSuccess)
						Return = CommitTransaction("D_1018_2933");
					else
						Return += RollBackTransaction("D_1018_2933");
				}
				catch (Exception oException)
				{
					Return += RollBackTransaction("D_1018_2933");
					Return += new Result(2033, ResultSeverity.Error, oException);
				}
			}
			return Return;
		}
	}
}
