// Another module's interfaces (Welririx.Resources employee), written here for AccessUserBase.Employee and AccessUser.ComparePassword: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Resources
{
	/// <summary>
	/// The properties of an employee reached through an interface.
	/// </summary>
	public interface IEmployeeBase
	{
		/// <summary>
		/// EMPID, the employee's id.
		/// </summary>
		string EmployeeID { get; set; }

		/// <summary>
		/// The hire date; the employee is not yet active before it.
		/// </summary>
		DateTime HireDate { get; }

		/// <summary>
		/// The expire date; the employee is no longer active from it on.
		/// </summary>
		DateTime ExpireDate { get; }
	}

	/// <summary>
	/// An employee, the person behind an access user.
	/// </summary>
	public interface IEmployee : IEmployeeBase, IComponent
	{
	}
}
