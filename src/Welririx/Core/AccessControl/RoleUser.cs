using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Security;
using Welririx.Core.Exceptions;
using Welririx.Core.Attributes;
using Welririx.Constants.Messages ;

namespace Welririx.Core.AccessControl
{																																				
	/// <summary>
	/// This is a complete representation of RoleUser, providing methods to Add,Update,Delete and Load a RoleUser.

	/// </summary>
	[Serializable()]
	public class RoleUser: RoleUserBase, IRoleUser
	{
        /// <summary>
        /// Use when adding RoleUser object to the database.
        /// </summary>
		[System.ObsoleteAttribute("This method has been deprecated, use the Add method")]
        [ClientVisibility(ClientVisibility.VisibilityLevel.Public)]
		public Result AddRoleUser()
		{
			// Only forwards to Add, so both share one transaction path.
			return Add();
		}

		/// <summary>
		/// Use when adding RoleUser object to the database.
		/// </summary>
        /// <returns>Success or Failure.</returns>
        public override Result Add()
		{
			Result oResult = Result.Success;

			// The same name is passed to BeginTransaction, CommitTransaction and
			// RollBackTransaction. If begin fails, AddInternal is never called and that failure is
			// returned.
			oResult = BeginTransaction("A_1018_2931") ;
			if( oResult.IsSuccess )
			{
				try 
				{
					oResult = AddInternal();
					if( oResult.IsSuccess )
					{
						// Plain assignment, not +=, so on success only the commit result is
						// returned.
						oResult = CommitTransaction("A_1018_2931");
					}
					else
					{
						// Appended with += so the AddInternal failure stays in the result
						// alongside the rollback outcome.
						oResult += RollBackTransaction("A_1018_2931");
					}
				}
				catch (Exception e)
				{
					oResult += RollBackTransaction("A_1018_2931");
					// Code 2031 marks an exception during add; Update and Delete use 2032 and
					// 2033.
					oResult += new Result( 2031L , ResultSeverity.Error, e);
				}
			}
			return oResult;
		}

		/// <summary>
		/// Use when updating RoleUser object in the database.
		/// </summary>
        /// <returns>Success or Failure.</returns>
		public override Result Update()
		{
			Result oResult = Result.Success;

			oResult = BeginTransaction("U_1018_2931") ;
			if( oResult.IsSuccess )
			{
				try 
				{
					oResult = UpdateInternal();
					if( oResult.IsSuccess )
					{
						oResult =  CommitTransaction("U_1018_2931") ;
					}
					else
					{
						oResult += RollBackTransaction("U_1018_2931");
					}
				}
				catch (Exception e)
				{
					oResult += RollBackTransaction("U_1018_2931");
					oResult += new Result( 2032L , ResultSeverity.Error, e);
				}
			}
			return oResult;
		}

		/// <summary>
		/// Use when deleting RoleUser object in the database.
		/// </summary>
        /// <returns>Success or Failure.</returns>
		public override Result Delete()
		{
			Result oResult = Result.Success;

			oResult = BeginTransaction("D_1018_2931") ;
			if( oResult.IsSuccess )
			{
				try 
				{
					oResult = DeleteInternal();
					if( oResult.IsSuccess )
					{
						oResult =  CommitTransaction("D_1018_2931") ;
					}
					else
					{
						oResult += RollBackTransaction("D_1018_2931");
					}
				}
				catch (Exception e)
				{
					oResult += RollBackTransaction("D_1018_2931");
					oResult += new Result( 2033L , ResultSeverity.Error, e);
				}
			}
			return oResult ;
		}
	}
}
