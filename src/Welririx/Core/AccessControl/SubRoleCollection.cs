using System;
using System.Data;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

using Welririx.Core.Logging;

#region USING
// DO NOT ADD USING
#endregion

// MUSTOVERIDE:NAMESPACESTART Namespaces for summary commenting
// MUSTOVERIDE:NAMESPACEEND Namespaces for summary commenting
namespace Welririx.Core.AccessControl
{
    /// <summary>
    /// Provides access to the collection of objects of type : SubRole.
    /// You can iterate through the collection using the for loop construct.
    /// </summary>
    [Serializable]
    public class SubRoleCollection : SubRoleCollectionBase, ISubRoleCollection 
    {
        #region USERPROPERTIESSTART
        // DO NOT ADD USER PROPERTIES
        #endregion USERPROPERTIESEND
        /// <summary>
        /// This is the default constructor for an Object of type : SubRoleCollection
        /// </summary>
        public SubRoleCollection() : base()
        {
        }
        /// <summary>
        /// Reports whether any subrole names rolekey as its parent. hasChild is true only when the
        /// query succeeds and returns at least one row. On failure it stays false, so callers must
        /// check the returned Result before trusting it.
        /// </summary>
        public Result HasChiled(CDBProvider Provider, int rolekey, out bool hasChild)
        {
            hasChild = false;
            string sSQL = "SELECT sus.rolekey";
            sSQL += " FROM Core_AccessControl.subroles sus";
            sSQL += " WHERE sus.parent = " + rolekey;

            DBParameterCollection pc = null;
            DataSet ods = null;
            var res = DataServices.ExecSQL(Provider, sSQL, pc, ref ods);
            // The success check must come first, because ods is read only once the query has
            // succeeded.
            if (res.IsSuccess && ods.Tables[0].Rows.Count > 0)
            {
                hasChild = true;
            }

            return res;
        }

    }
}
