using System;
using System.Data;
using Welririx.Core.Business;

namespace Welririx.Core.Data.Mapping
{
	/// <summary>Fills a collection from the first table of a data set: one element component a row.</summary>
	public static class DataSetMapper
	{
		public static void MapToComponentCollection(DataSet ds, ComponentCollection collection)
		{
			collection.Fill(ds.Tables[0]);
		}
	}

	/// <summary>Fills one component from a row, column by column name.</summary>
	public static class DataRowMapper
	{
		public static void MapToComponent(DataRow row, Component component)
		{
			component.Fill(row);
		}
	}
}
