/*
 * Runs each save operation (add, update or delete) inside its own named transaction. Each method
 * opens the transaction, calls the matching internal operation and commits if that succeeds,
 * otherwise rolls back. If an exception is thrown, the method rolls back and adds an error that
 * wraps the exception to the result.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Result = Welririx.Core.Result;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// User Log class definition
	/// </summary>
	[Serializable()]
	public class UserLog : UserLogBase, IUserLog
	{

		#region Component Construction

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UserLog()
		{
			//
			// The Default constructor in the parent class - UserLogBase - is invoked 
			// automatically.
			//
		}	// End of default constructor
		#endregion Component Construction


		#region Component Tier Execution


		#region Component Add
		/// <summary>
		/// ADD Method
		/// </summary>
		/// <returns></returns>
		public override Result Add()
		{
			Result result = Result.Success;

			// If the transaction cannot be opened, the work is skipped and the begin result is
			// returned with no rollback.
			result = BeginTransaction("A_1018_2563");
			if(result.IsSuccess)
			{
				try
				{
					result = AddInternal();

					// On success the commit result replaces the result, so a failed commit is what
					// the caller sees. On failure the rollback outcome is added to the failing
					// result instead.
					if(result.IsSuccess)
						result = CommitTransaction("A_1018_2563");
					else
						result += RollBackTransaction("A_1018_2563");
				}
				catch(Exception e)
				{
					// The result held when the exception occurred (the begin success or
					// AddInternal's result) is combined with the rollback and the wrapped
					// exception.
					result += RollBackTransaction("A_1018_2563");
					result += new Result(2031, ResultSeverity.Error, e);
				}
			}

			return result;
		}

		#endregion Component Add


		#region Component Update
		/// <summary>
		/// Update Method
		/// </summary>
		/// <returns></returns>
		public override Result Update()
		{
			Result result = Result.Success;

			result = BeginTransaction("U_1018_2563");
			if(result.IsSuccess)
			{
				try
				{
					// This follows the same begin, work, then commit-or-rollback order as Add,
					// with the update transaction name and its own error code.
					result = UpdateInternal();

					if(result.IsSuccess)
						result = CommitTransaction("U_1018_2563");
					else
						result += RollBackTransaction("U_1018_2563");
				}
				catch(Exception e)
				{
					result += RollBackTransaction("U_1018_2563");
					result += new Result(2032, ResultSeverity.Error, e);
				}
			}
			return result;
		}

		#endregion Component Update


		#region Component Delete
		/// <summary>
		/// Delete Method
		/// </summary>
		/// <returns></returns>
		public override Result Delete()
		{
			Result result = Result.Success;

			result = BeginTransaction("D_1018_2563");
			if(result.IsSuccess)
			{
				try
				{
					// The delete transaction follows the same order, and its rollback paths mirror
					// Add.
					result = DeleteInternal();

					if(result.IsSuccess)
						result = CommitTransaction("D_1018_2563");
					else
						result += RollBackTransaction("D_1018_2563");
				}
				catch(Exception e)
				{
					result += RollBackTransaction("D_1018_2563");
					result += new Result(2033, ResultSeverity.Error, e);
				}
			}

			return result;
		}

		#endregion Component Delete

		#endregion Component Tier Execution

	} // End of component class
}
