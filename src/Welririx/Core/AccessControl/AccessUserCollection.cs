/*
 * Reads every row of the access-user table and returns a Hashtable that maps each user key,
 * converted to int through the provider, to that user's name.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using Welririx.Process;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.CoreConversion;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.ExceptionHandling;
using Welririx.Core.Service;
using Welririx.Core.Conversion;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// Generated collection for AccessUser 
	/// Source table(s): CORE_ACCESSCONTROL.ZACCUSR.
	/// </summary>
	[Serializable]
	public class AccessUserCollection: AccessUserCollectionBase, IAccessUserCollection, IAccessUserCollectionBase
	{
		#region Query Methods

		/// <summary>
		/// GetAllUser
		/// </summary>
		/// <param name="Provider">database specific provider</param>
		/// <returns>A collection of all AccessUsers</returns>
		public System.Collections.Hashtable GetAllUser(CDBProvider Provider)
		{
		    System.Collections.Hashtable returnCollection = new System.Collections.Hashtable();
		    string reqStmt = "SELECT zau.usrkey, zau.usrname";
		    reqStmt = reqStmt + " FROM Core_AccessControl.zaccusr zau";
			reqStmt = reqStmt + " ORDER BY zau.usrkey";
		    string selectField = "USRKEY";
		
		    DBParameterCollection inParams = null;
		    System.Data.DataSet dataSet = null;
		    Result result;
		    // No parameters are passed because the statement has none, and the rows are read from
		    // the table named Table1 in the returned DataSet.
		    result = Welririx.Core.DataServices.ExecSQL(Provider, reqStmt, inParams, ref dataSet);
		    // If the query does not succeed, the caller gets the empty Hashtable and the Result is
		    // dropped.
		    if (result.IsSuccess)
		    {
		        foreach (System.Data.DataRow dr in dataSet.Tables["Table1"].Rows)
		        {
		            // Hashtable.Add throws on a repeated key, so two rows with the same USRKEY
		            // would raise an exception here.
		            returnCollection.Add(Provider.GetInt(dr[selectField]), dr["USRNAME"]);
		        }
		    }		
		
		    return returnCollection;
		}
		#endregion
	}
}
