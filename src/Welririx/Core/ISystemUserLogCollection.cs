// Another module's interface (Welririx.Core session log collection), written here for AccessUser's session look-ups.
using System;
using System.Linq.Expressions;
using Welririx.Core.Business;
using Welririx.Core.Data.Paging;

namespace Welririx.Core
{
	/// <summary>
	/// A set of CORE.SYSUSERLOG rows (BatchFlags and the indexer come from IComponentCollection, MaxRecords from IPager).
	/// </summary>
	public interface ISystemUserLogCollection : IComponentCollection, IPager
	{
		/// <summary>
		/// Loads the rows matching <c>x =&gt; x.A == a &amp;&amp; x.B == b</c>; NoDataFound when none.
		/// </summary>
		Result Load<T>(Expression<Func<T, bool>> predicate);
	}
}
