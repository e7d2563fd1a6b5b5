using System;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	/// <summary>How a column is compared with a value. The aliases mean the same operator.</summary>
	public enum ComparisonOperator
	{
		EQ,
		NE,
		GT,
		GE,
		LT,
		LE,
		LIKE,
		IS,
		Is = IS,
		IsNull = IS,
		NotEqual = NE,
		Greater = GT,
		LessEqual = LE,
		LessThanOrEqual = LE
	}

	/// <summary>How two terms of a where clause are joined.</summary>
	public enum Concatinator
	{
		And,
		Or
	}

	/// <summary>A term of a select list, a where clause or an order.</summary>
	[Serializable()]
	public abstract class DBOperative
	{
	}

	/// <summary>
	/// A column reached by a common-id path ("AccessItem.AccessGroup.AccessGroupKey"): the first part names a table,
	/// the others the columns that lead from table to table, the last the column itself. With an operator and a value
	/// it is a where term; without, a select or order term. A path of one part selects the whole table.
	/// </summary>
	[Serializable()]
	public class IDOperativeByCommonID : DBOperative
	{
		public IDOperativeByCommonID(string productFamily, string commonIdPath)
		{
			ProductFamily = productFamily;
			CommonIDPath = commonIdPath;
		}

		public IDOperativeByCommonID(string productFamily, string commonIdPath, ComparisonOperator op, object value)
			: this(productFamily, commonIdPath)
		{
			Operator = op;
			Value = value;
			HasComparison = true;
		}

		public string ProductFamily { get; private set; }
		public string CommonIDPath { get; private set; }
		public ComparisonOperator Operator { get; private set; }
		public object Value { get; private set; }
		public bool HasComparison { get; private set; }
	}

	/// <summary>A parenthesised group of terms, joined by <see cref="InnerJoin"/>, and joined to the terms before it by <see cref="OuterJoin"/>.</summary>
	[Serializable()]
	public class IDOpNestCollection : DBOperative
	{
		public IDOpNestCollection(DBOperativeCollection inner, Concatinator innerJoin, Concatinator outerJoin)
		{
			Inner = inner;
			InnerJoin = innerJoin;
			OuterJoin = outerJoin;
		}

		public DBOperativeCollection Inner { get; private set; }
		public Concatinator InnerJoin { get; private set; }
		public Concatinator OuterJoin { get; private set; }
	}

	/// <summary>A list of terms.</summary>
	[Serializable()]
	public class DBOperativeCollection : List<DBOperative>, IDisposable
	{
		public void Dispose()
		{
			Clear();
		}
	}
}
