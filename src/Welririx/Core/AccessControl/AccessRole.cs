/*
 * Business logic for access roles, built on the generated base. Add, Update and Delete wrap the
 * base's internal operations in a named transaction that commits on success and rolls back on
 * failure or on an exception. A role's rights are rows in Core_AccessControl.rolerights keyed by
 * ROLEKEY. DeleteRoleRights removes those rows, and CloneToExisting calls it on the target before
 * copying this role's rows into it. GetRoleDifferences compares two roles' permissions and returns
 * the rows in a pager: it reads a table function on Oracle and runs a stored procedure on other
 * vendors.
 */
namespace Welririx.Core.AccessControl
{
    using System;
    using System.Data;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.Core.Data.Engine;
    using Welririx.Core.Data.Paging;
    using Welririx.Core.Localization;
    using Welririx.Core.Data.Debugging;
    using Welririx.UnicodeTransformations;
    using Welririx.Core.Business;
    using log4net;
	
    /// <summary>This class contains the business logic of the Component AccessRole.
    ///	</summary>
    [Serializable()]
	public class AccessRole : AccessRoleBase, IAccessRole
    {
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Render)]
        [Obsolete("This method has been deprecated, use the Add method")]
        public Result AddAccessRole()
        {
            return this.Add();
        }

        /// <summary>
        /// Runs AddInternal inside the transaction named on the next lines. A successful insert is
        /// committed, and the commit's result becomes the return value; a failed insert or an
        /// exception rolls back.
        /// </summary>
        public override Result Add()
        {
           
            Result res = Result.Success;
            res = this.BeginTransaction("A_1018_2930");
            if (res.IsSuccess) 
            {
                try 
                {
                    res = this.AddInternal();
                    if (res.IsSuccess) 
                    {
                        res = this.CommitTransaction("A_1018_2930");
                    } 
                    else 
                    {
                        // Adding with += keeps the failure reported by AddInternal and appends the
                        // rollback's outcome to it.
                        res += this.RollBackTransaction("A_1018_2930");
                    }
                }
                catch(Exception ex) 
                {
                    res += this.RollBackTransaction("A_1018_2930");
                    // The exception is wrapped into the returned Result instead of propagating, so
                    // callers must check IsSuccess.
                    res += new Result(2031, ResultSeverity.Error, ex);
                }
            }
            return res;
        }
        public Result DeleteRoleRights()
        {
            Result res = Result.Success;
            // Only a loaded role is acted on; an unloaded one throws rather than returning a
            // failed Result.
            if(this.IsLoaded)
            {
                string sql = "DELETE FROM Core_AccessControl.rolerights";
                // The key is concatenated into the text, so no parameters are passed. Every
                // rolerights row for this role is removed, leaving it with zero rights.
                sql+= " WHERE ROLEKEY= " + this.RoleKey;

                DBParameterCollection parms = null;
                res = DataServices.ExecSQLNonSelect(base.GetProvider(), sql, parms);
            }
            else
            {
                throw new ArgumentException("The role needs to be loaded before deleting all of the rights associated with it");
            }

            return res;
        }
        /// <summary>
        /// Clones all AccessIds from this role to a target one. The target role must be loaded.
        /// Clone to existing will delete all rights from target before cloning permissions from this role.
        /// </summary>
        /// <param name="existingRole">Target Access Role</param>
        /// <returns></returns>
        public Result CloneToExisting(IAccessRole existingRole)
        {
            Result res = Result.Success;
            // The target must be loaded, or an ArgumentException naming existingRole is thrown.
            // This role's own rows are read by key only, so it is not checked for being loaded.
            if (existingRole.IsLoaded)
            {
                res = this.BeginTransaction("CLONETOEXISTING");

                Welririx.Core.ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleRightCollection", this.UserInfo);
                Welririx.Core.ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleRight", this.UserInfo);

                // The target's rights are removed first so that, after the copy, it holds exactly
                // this role's set rather than a union with its old rights.
                res = existingRole.DeleteRoleRights();
                if (res.IsSuccess)
                {
                    CDBProvider provider = this.GetProvider();

                    // INSERT ... SELECT copies each ACCESSID of this role under the target's key.
                    // For example, with this RoleKey 5 and target 9, the rows (A,5) and (B,5)
                    // become (A,9) and (B,9).
                    string sqlRightsClone = String.Format("INSERT INTO Core_AccessControl.rolerights (ACCESSID, ROLEKEY) (select ACCESSID, {0} from Core_AccessControl.rolerights where ROLEKEY={1})", existingRole.RoleKey, this.RoleKey);
                    res = DataServices.ExecSQLNonSelect(provider, sqlRightsClone, null);
                    if (res.IsSuccess)
                    {
                        res = this.CommitTransaction("CLONETOEXISTING");
                    }
                    else
                    {
                        this.RollBackTransaction("CLONETOEXISTING");
                    }
                }
                else
                {
                    this.RollBackTransaction("CLONETOEXISTING");
                }
            }
            else
            {
                throw new ArgumentException("Target AccessRole needs to be loaded before cloning", "existingRole");
            }

            return res;
        }
        /// <summary>
        /// Compares this role's permissions with compareToRole's for the version in
        /// SysConfig.LowAccessVersion. If any step throws, pager stays null and the error comes
        /// back as a Result with code -1.
        /// </summary>
        public Result GetRoleDifferences(IAccessRole compareToRole, out DataTablePager pager)
        {
            Result result = Result.Success;
            pager = null;
            try
            {
                CDBProvider provider = this.UserInfo.GetProvider();
                
                int firstRoleKey = this.RoleKey;
                int secondRoleKey = compareToRole.RoleKey;

                // Oracle reads a table function through a FreeFormPager that builds its query from
                // these clauses. Other vendors run a stored procedure and load the whole result
                // into memory.
                if (provider.PlatformVendor == PlatformVendor.ORACLE)
                {
                    string selectList = "Select AccessId, ParentGroupPath, Permission, InRole1, InRole2";
                    // Both keys and the version string are formatted straight into the FROM
                    // clause, with the version wrapped in single quotes.
                    string fromClause = String.Format("From Core_AccessControl.fn_GetRolePermissionDifferencesWithPath({0}, {1}, '{2}')", firstRoleKey, secondRoleKey, ServerApplication.SysConfig.LowAccessVersion);
                    string whereClause = null;
                    string orderByClause = "Order By ParentGroupPathOrder, AccessName Asc";


                    pager = new Welririx.Core.Data.Paging.FreeFormPager(selectList, fromClause, whereClause, orderByClause, provider);
                }
                else
                {
                    IDataEngine dataEngine = null;

                    result = DataFactory.GetInstance().GetEngine(provider, out dataEngine);
                    // If Assert throws on a failed result, the catch below converts it into the -1
                    // error.
                    result.Assert();

                    string storedProc = "Core_AccessControl.GetRolePermDiffPath";

                    DBParameterCollection parms = new DBParameterCollection();
                    parms.Add(this.CreateParameter("@RoleKey1", firstRoleKey, DbType.Int32));
                    parms.Add(this.CreateParameter("@RoleKey2", secondRoleKey, DbType.Int32));
                    parms.Add(this.CreateParameter("@TargetVersion", ServerApplication.SysConfig.LowAccessVersion, DbType.String));

                    // The command is disposed when the else block ends, after the reader has been
                    // drained into the table.
                    using var sqlCommand = provider.CreateCommand(storedProc);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Connection = provider.Connection;

                    System.Data.IDataReader reader = null;

                    result = dataEngine.CreateDataReader(sqlCommand, parms, null, ref reader);
                    result.Assert();

                    var dtResult = new System.Data.DataTable();
                    // DataTable.Load consumes every row from the reader, so the DataTablePager
                    // pages over an in-memory copy.
                    dtResult.Load(reader);

                    pager = new DataTablePager(dtResult);
                }
            }
            catch (Exception ex)
            {
                result = new Result(-1, ResultSeverity.Error, ex);
            }
            return result;
        }
        /// <summary>
        /// Builds an input parameter with the default destination; it is used for the three
        /// stored-procedure arguments.
        /// </summary>
        private Welririx.Core.Data.DBParameter CreateParameter(string parameterName, object value, DbType type)
        {
            Welririx.Core.Data.DBParameter param = new Welririx.Core.Data.DBParameter(parameterName, value, type, ParameterDirection.Input);
            param.Destination = Welririx.Core.Data.DBParameter.ParameterDestination.Default;

            return param;
        }

        /// <summary>
        /// Same commit-or-rollback flow as Add, around UpdateInternal, with its own transaction
        /// name and error code.
        /// </summary>
        public override Result Update()
        {
            Result res = Result.Success;
            res = this.BeginTransaction("U_1018_2930");
            if (res.IsSuccess) 
            {
                try 
                {
                    res = this.UpdateInternal();
                    if (res.IsSuccess) 
                    {
                        res = this.CommitTransaction("U_1018_2930");
                    } 
                    else 
                    {
                        res += this.RollBackTransaction("U_1018_2930");
                    }
                }
                catch(Exception ex) 
                {
                    res += this.RollBackTransaction("U_1018_2930");
                    res += new Result(2032, ResultSeverity.Error, ex);
                }
            }
            return res;
        }

        /// <summary>
        /// Same flow as Add, around DeleteInternal. It removes the role through the base logic and
        /// does not call DeleteRoleRights itself.
        /// </summary>
        public override Result Delete()
        {
            Result res = Result.Success;
            res = this.BeginTransaction("D_1018_2930");
            if (res.IsSuccess) 
            {
                try 
                {
                    res = this.DeleteInternal();
                    if (res.IsSuccess) 
                    {
                        res = this.CommitTransaction("D_1018_2930");
                    } 
                    else 
                    {
                        res += this.RollBackTransaction("D_1018_2930");
                    }
                }
                catch(Exception ex) 
                {
                    res += this.RollBackTransaction("D_1018_2930");
                    res += new Result(2033, ResultSeverity.Error, ex);
                }
            }
            return res;
        }
			
    }
}
