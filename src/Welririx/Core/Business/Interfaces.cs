using System;
using System.Collections;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	/// <summary>What can be read of any component.</summary>
	public interface IReadOnlyComponent
	{
		bool IsLoaded { get; }
	}

	/// <summary>Named transactions on the component's provider.</summary>
	public interface ITransactable
	{
		Result BeginTransaction(string name);
		Result CommitTransaction(string name);
		Result RollBackTransaction(string name);
	}

	/// <summary>Whether the component's state has been validated.</summary>
	public interface IStateManager
	{
		bool IsValid { get; }
	}

	/// <summary>A component: one row of a table, with its loading, saving and checks.</summary>
	public interface IComponent : IReadOnlyComponent, ITransactable, IDisposable
	{
		object PrimaryKey { get; set; }
		ComponentBatchFlags BatchFlags { get; set; }
		bool IsEffective { get; }
		bool IsNullRec { get; }
		Result Load();
		Result Load(DBOperativeCollection where);
		Result LoadByKey();
		Result Add();
		Result Update();
		Result Delete();
		Result CheckInDatabase();
		Result CheckRequiredIDs();
	}

	/// <summary>A collection of components.</summary>
	public interface IComponentCollection : IComponent, ICollection
	{
		object this[int index] { get; }
	}
}
