/*
 * A statement parameter holds a name, a value, an optional DbType and a direction. The
 * constructors chain, so each sets Input unless the four-argument one replaces it. DataSource
 * fills a DBParameterCollection while it renders a where clause.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Welririx.Core.Data
{
	/// <summary>A named parameter of a statement.</summary>
	public class DBParameter
	{
		public enum ParameterDestination
		{
			Default
		}

		public DBParameter(string name)
		{
			Name = name;
			Direction = ParameterDirection.Input;
		}

		public DBParameter(string name, object value)
			: this(name)
		{
			Value = value;
		}

		public DBParameter(string name, object value, DbType type, ParameterDirection direction)
			: this(name, value)
		{
			DbType = type;
			Direction = direction;
		}

		public string Name { get; set; }
		public object Value { get; set; }
		/// <summary>
		/// Null unless the four-argument constructor gave a type.
		/// </summary>
		public DbType? DbType { get; set; }
		public ParameterDirection Direction { get; set; }
		public ParameterDestination Destination { get; set; }
	}

	/// <summary>The parameters of a statement.</summary>
	public class DBParameterCollection : List<DBParameter>
	{
	}
}
