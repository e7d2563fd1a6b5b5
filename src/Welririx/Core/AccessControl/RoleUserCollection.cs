/*
 * Extends the generated role-user collection with two read-only queries that report their status
 * through a Result. GetEmployeeNamesByRole builds a schema covering users, employees, roles and
 * contact identities, selects four columns as one table using the caller's filter, and copies each
 * row into an EmployeeNames object in an ArrayList. IsEndRole checks with raw SQL whether a role
 * key appears in the roleusers table and, failing that, in the rolerights table. Callers should
 * check the returned Result before trusting the out values.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;
using Welririx.Core.Utility;


namespace Welririx.Core.AccessControl
{
    [Serializable]
    public class RoleUserCollection :RoleUserCollectionBase, IRoleUserCollection
    {
		/// <summary>
		/// Returns the employee names with the user key and login user name
		/// of the users matching the given filter.
		/// </summary>
		/// <param name="Provider">The database connection.</param>
		///<param name="oWhere">the DBOperativeCollection.</param>
		///<param name="myCollects">an output ArrayList to hold the records. </param>
		/// <returns>The Welririx.Core.Result indicating success or failure.</returns>
      public Result GetEmployeeNamesByRole(CDBProvider Provider, DBOperativeCollection oWhere, out ArrayList myCollects)
      {
         // res starts as Success and each later step runs only while it still succeeds, so the
         // first failing step's Result is the one returned.
         Result res = Result.Success;
	 Data.Paging.DataSetPager myPager = null;

                CDBSchema mySchema = null;
                // The list is created before any work, so the caller always receives a non-null
                // list, left empty on failure or when no rows match.
                myCollects = new ArrayList();

               DBOperativeCollection Ops = new DBOperativeCollection();

               // The row loop below reads these four as USRKEY, USRNAME, NAMEFIRST and NAMELAST.
               Ops.Add(new IDOperativeByCommonID("Core.AccessControl","RoleUser.User.UserKey"));
               Ops.Add(new IDOperativeByCommonID("Core.AccessControl","RoleUser.User.UserName"));
               Ops.Add(new IDOperativeByCommonID("Core.AccessControl","RoleUser.User.Employee.Contact.Identity.LastName"));
               Ops.Add(new IDOperativeByCommonID("Core.AccessControl","RoleUser.User.Employee.Contact.Identity.FirstName"));

                DataSource src = new DataSource();
                SchemaLoader sLoad = ServerApplication.GetSchemaLoader(Provider);
                // The schema starts from RoleUser.User.Employee and is extended with RoleUser.Role
                // and Contact.Identity before the data source is initialised on it.
                res = sLoad.GenerateSchemaByCommonID("Core.AccessControl", "RoleUser.User.Employee",ref mySchema);
                if(res.IsSuccess)
                        res = sLoad.AddToSchemaByCommonID("Core.AccessControl", "RoleUser.Role", ref mySchema);

                if(res.IsSuccess)
                        res = sLoad.AddToSchemaByCommonID("Resources", "Contact.Identity",ref mySchema);

                if(res.IsSuccess)
                        res  = src.Init(mySchema, Provider);

                if(res.IsSuccess)
                        res  = src.Select_AsSingleTable(Ops, oWhere,ref myPager);


                if(res.IsSuccess)
                {
		           // A successful select with no rows is turned into NoDataFound, so success here
		           // always means at least one entry.
		           if(myPager.Tables[0].Rows.Count == 0)
		   {
                      res = Result.NoDataFound;
		   }
		   else
		   {
                      foreach(DataRow rCurrent in myPager.Tables[0].Rows)
                      {
                         EmployeeNames myEN = new EmployeeNames();
                              myEN.UserKey = Provider.GetInt(rCurrent["USRKEY"]);
				        // Each name field defaults to an empty string, so a DBNull column yields
				        // "" instead of null; UserKey is converted by Provider.GetInt instead.
				        myEN.UserName = "";
                              if(rCurrent["USRNAME"] != DBNull.Value)
                              {
                                 myEN.UserName = (string)rCurrent["USRNAME"]; 
                              }
				        myEN.FirstName = "";
                              if(rCurrent["NAMEFIRST"] != DBNull.Value)
                              {
                                 myEN.FirstName = (string)rCurrent["NAMEFIRST"]; 
                              }
				        myEN.LastName = "";
                              if(rCurrent["NAMELAST"] != DBNull.Value)
                              {
                                 myEN.LastName = (string)rCurrent["NAMELAST"]; 
                              }
                 	        myCollects.Add(myEN);

                      }
		   }

                }        

            return res;

        }

		/// <summary>
		/// Returns whether the role with that particular rolekey is still
		/// referenced in the RoleUsers or RoleRights table.
		/// </summary>
		/// <param name="Provider">The database connection.</param>
		/// <param name="rolekey">The key of the role to check.</param>
		/// <param name="endRole"> returns a true or false. </param>
		/// <returns>The Welririx.Core.Result indicating success or failure.</returns>

      public Result IsEndRole(CDBProvider Provider, Int32 rolekey, out bool endRole)
      {
	   // endRole stays false whenever a query fails, so a false value is only meaningful when the
	   // Result is a success.
	   endRole = false;

           string strSQL = "SELECT rus.usrkey";
           strSQL +=       " FROM Core_AccessControl.roleusers rus";
           // rolekey is an Int32, so only its digits are appended to the statement text.
           strSQL +=       " WHERE rus.rolekey=" + rolekey;

           DBParameterCollection Parms = null;
           System.Data.DataSet resDataSet = null;

           var res = DataServices.ExecSQL(Provider, strSQL, Parms, ref resDataSet);

           if(res.IsSuccess)
           {
	          // Any user row settles the answer and skips the rolerights query.
	          if(resDataSet.Tables[0].Rows.Count >0)
	          {
                   endRole = true;
                }
                else
                {
                  // The rights table is queried only when no user holds the role; for example,
                  // role 5 with no users but two rights rows gives true.
                  strSQL = "SELECT rrt.accessid";
                  strSQL+=       " FROM Core_AccessControl.rolerights rrt";
                  strSQL+=       " WHERE rrt.rolekey=" + rolekey;

                   Parms = null;
                   resDataSet = null;

                   res = DataServices.ExecSQL(Provider, strSQL, Parms, ref resDataSet);

                   // If this second query fails, its failing Result is returned with endRole still
                   // false.
                   if(res.IsSuccess && resDataSet.Tables[0].Rows.Count >0)
                   {
                         endRole = true;
                   }
		  }
           }        

            return res;
	}

        #region Constructors

        public RoleUserCollection() : base() { }

        #endregion

    }

    /// <summary>
    /// Plain holder for one row of GetEmployeeNamesByRole, which sets all four properties; an
    /// instance created elsewhere has null strings and a zero key until set.
    /// </summary>
    [Serializable]
    public class EmployeeNames: IEmployeeNames
    {
	  private int userKey;
	  private string userName;
	  private string firstName;
	  private string lastName;

	  public int UserKey
	  {
		get
		{
			return userKey;
		}

		set
		{
			userKey = value;
		}
	  }

	  public string UserName
	  {
		get
		{
			return userName;
		}

		set
		{
			userName = value;
		}
	  }

	  public string FirstName
	  {
		get
		{
			return firstName;
		}

		set
		{
			firstName = value;
		}
	  }

	  public string LastName
	  {
		get
		{
			return lastName;
		}

		set
		{
			lastName = value;
		}
	  }
    }

}
