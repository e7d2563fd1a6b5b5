/*
 * SubRole records a role placed under a parent role. Add first runs a query for a role with the
 * same name already under the same parent, and refuses the add if one is found. Otherwise it
 * inserts the record inside a named transaction. Update and Delete wrap the base internal methods
 * in the same pattern: begin, commit on success, or roll back on failure or exception and combine
 * the results.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Utilities;
/// <summary>
///  DO NOT MODIFY THIS FILE UNLESS YOU KNOW WHAT YOU ARE DOING!</summary>
///
/// <remarks>
///  This is the custom class file for the SubRole class in the product
///  family of Core.AccessControl.  
///
/// Use this file to add business logic specific to your component instance or override 
/// the existing methods in the base class. 
/// </remarks>
namespace Welririx.Core.AccessControl
{
    #region SubRole Class

    [Serializable]
    public class SubRole : SubRoleBase, ISubRole
    {
        public override Result Add()
        {
            String sSQL = "select role.rolekey";
            sSQL += " from core_accesscontrol.subroles subRole join core_accesscontrol.accessroles role on role.rolekey = subRole.rolekey";

            // A null name becomes an empty string, and each single quote is doubled so the name
            // fits inside the SQL string literal; for example, Admin's becomes Admin''s.
            string sRoleName = (this.Role.RoleName ?? string.Empty).Replace("'", "''");
            sSQL += " where subRole.parent =" + this.RoleParent.RoleKey.ToString() + 
                    " and role.RoleName = '" + sRoleName + "'";

            DataSet oRoleDataSet = null;
            Result oResult = DataServices.ExecSQL(this.GetProvider(), sSQL, null, ref oRoleDataSet);
            // A successful query that found rows means the pair already exists, so an error is
            // returned and no transaction starts. A failed query skips both branches and its
            // result is returned as is.
            if (oResult.IsSuccess && !oResult.IsNoDataFound)
            {
                oResult = new Result(this, 2939999, ResultSeverity.Error, "This role already exists in this group.");
            }
            else if (oResult.IsSuccess)
            {
                // The same name must be passed to BeginTransaction, CommitTransaction and
                // RollBackTransaction so they refer to one transaction.
                string sTransactionName = "AddSubRole";
                oResult = this.BeginTransaction(sTransactionName);
                if (oResult.IsSuccess)
                {
                    try
                    {
                        oResult = AddInternal();
                        if (oResult.IsSuccess)
                        {
                            oResult = CommitTransaction(sTransactionName);
                        }
                        else
                        {
                            // The failing result is combined with the rollback result using +, so
                            // the caller sees both the original error and any rollback problem.
                            oResult = oResult + RollBackTransaction(sTransactionName);
                        }
                    }
                    catch (Exception oException)
                    {
                        // The rollback is appended to whatever result was last assigned, then
                        // error 2032 is added carrying the exception.
                        oResult = oResult + RollBackTransaction(sTransactionName);
                        oResult = oResult + new Result(2032, ResultSeverity.Error, oException);
                    }
                }
                return oResult;
            }
            return oResult;
        }

        public override Result Update()
        {
            Result oResult = Result.Success;
            // The transaction is started only here; if it fails, its result is returned without
            // calling UpdateInternal.
            oResult = this.BeginTransaction("U_1018_2932");
            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = UpdateInternal();
                    if (oResult.IsSuccess)
                    {
                        oResult = CommitTransaction("U_1018_2932");
                    }
                    else
                    {
                        oResult = oResult + RollBackTransaction("U_1018_2932");
                    }
                }
                catch (Exception oException)
                {
                    oResult = oResult + RollBackTransaction("U_1018_2932");
                    oResult = oResult + new Result(2032, ResultSeverity.Error, oException);
                }
            }
            return oResult;
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <returns>Result</returns>
        public override Result Delete()
        {
            Result oResult = Result.Success;
            oResult = this.BeginTransaction("D_1018_2932");
            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = DeleteInternal();
                    if (oResult.IsSuccess)
                    {
                        oResult = CommitTransaction("D_1018_2932");
                    }
                    else
                    {
                        oResult = oResult + RollBackTransaction("D_1018_2932");
                    }
                }
                catch (Exception oException)
                {
                    oResult = oResult + RollBackTransaction("D_1018_2932");
                    // Exceptions during a delete are reported with code 2033, whereas Add and
                    // Update use 2032.
                    oResult = oResult + new Result(2033, ResultSeverity.Error, oException);
                }
            }
            return oResult;
        }
    }
    #endregion
} // end of Welririx.Core.AccessControl namespace
