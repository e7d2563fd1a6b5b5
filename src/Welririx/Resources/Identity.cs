// Another module's class (Welririx.Resources identity, RESOURCES.IDENTITY), written here only as the schema that holds the names of "Employee.Contact.Identity".
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Result = Welririx.Core.Result;

namespace Welririx.Resources
{
	/// <summary>
	/// Identity: a person's first and last name. Schema only; no component.
	/// </summary>
	public class Identity
	{
		private static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// The schema of RESOURCES.IDENTITY (product family "Resources", common id "Identity").
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			lock (m_SchemaTableSync)
			{
				if (m_SchemaTable == null)
				{
					oTable = new SchemaTable();
					oTable.Name = "IDENTITY";
					oTable.Owner = "Resources";
					oTable.CommonID = "Identity";
					oTable.ProductFamily = "Resources";
					oTable.HasNullRec = false;
					oTable.Moniker = "Welririx.Resources.Identity";
					oTable.TableType = TableType.UserDefined;

					SchemaColumn oColumn;

					oColumn = new SchemaColumn();
					oColumn.Name = "IDENTITYKEY";
					oColumn.CommonID = "IdentityKey";
					oColumn.DataType = "I";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.Key = "PRIMARY";
					oTable.PrimaryKeyColl.Add("IDENTITYKEY");
					oTable.Columns.Add("IDENTITYKEY", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "NAMEFIRST";
					oColumn.CommonID = "FirstName";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					oColumn.Length = 40;
					oTable.Columns.Add("NAMEFIRST", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "NAMELAST";
					oColumn.CommonID = "LastName";
					oColumn.DataType = "V";
					oColumn.ParentObject = oTable;
					oColumn.Length = 40;
					oTable.Columns.Add("NAMELAST", oColumn);

					m_SchemaTable = oTable;
				}
			}

			oTable = m_SchemaTable;

			return Result.Success;
		}
	}
}
