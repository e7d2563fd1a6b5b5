using System;

namespace Welririx.Core.Data
{
	/// <summary>Converts database values.</summary>
	public static class Converter
	{
		/// <summary>An integer from a database value (int, long, decimal, string); null and DBNull give 0.</summary>
		public static int ConvertToInt32(object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToInt32(value);
		}
	}
}
