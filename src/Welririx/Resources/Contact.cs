// Another module's class (Welririx.Resources contact, RESOURCES.CONTACT), written here only as the schema that the employee-name query path "Employee.Contact.Identity" crosses.
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Result = Welririx.Core.Result;

namespace Welririx.Resources
{
	/// <summary>
	/// Contact: links an employee to the identity that holds the names. Schema only; no component.
	/// </summary>
	public class Contact
	{
		private static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// The schema of RESOURCES.CONTACT (product family "Resources", common id "Contact").
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			lock (m_SchemaTableSync)
			{
				if (m_SchemaTable == null)
				{
					oTable = new SchemaTable();
					oTable.Name = "CONTACT";
					oTable.Owner = "Resources";
					oTable.CommonID = "Contact";
					oTable.ProductFamily = "Resources";
					oTable.HasNullRec = false;
					oTable.Moniker = "Welririx.Resources.Contact";
					oTable.TableType = TableType.UserDefined;

					SchemaColumn oColumn;

					oColumn = new SchemaColumn();
					oColumn.Name = "CONTACTKEY";
					oColumn.CommonID = "ContactKey";
					oColumn.DataType = "I";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.Key = "PRIMARY";
					oTable.PrimaryKeyColl.Add("CONTACTKEY");
					oTable.Columns.Add("CONTACTKEY", oColumn);

					oColumn = new SchemaColumn();
					oColumn.Name = "IDENTITYKEY";
					oColumn.CommonID = "Identity";
					oColumn.DataType = "I";
					oColumn.ParentObject = oTable;
					oColumn.Length = 0;
					oColumn.FKey = "Resources.IDENTITY";
					oColumn.FKeyAsCommonID = "Resources.Identity";
					oColumn.FKeyColName = "IDENTITYKEY";
					oTable.Columns.Add("IDENTITYKEY", oColumn);

					m_SchemaTable = oTable;
				}
			}

			oTable = m_SchemaTable;

			return Result.Success;
		}
	}
}
