// Another module's class (Welririx.Core session log collection, CORE.SYSUSERLOG), written here for AccessUser's session look-ups.
using System;
using System.Linq.Expressions;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Result = Welririx.Core.Result;

namespace Welririx.Core
{
	/// <summary>
	/// The SystemUserLog rows that match the values set on this collection (query by example).
	/// </summary>
	[Serializable]
	public class SystemUserLogCollection : ComponentCollection, ISystemUserLogCollection
	{
		SystemUserLog.SystemUserLogBaseData _systemUserLogBaseData = new SystemUserLog.SystemUserLogBaseData();

		public SystemUserLogCollection()
		{
			this.m_sTableName = "SYSUSERLOG";
			this.KeyColumns.Add(new DBRef(m_sTableName, "LOGKEY"));
			this.SetDefaultValues();
		}

		protected override string ChildMoniker
		{
			get { return "Welririx.Core.SystemUserLog"; }
		}

		public override string SystemLicense
		{
			get { return ""; }
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _systemUserLogBaseData; }
		}

		#region Load<T>

		/// <summary>
		/// Loads the rows matching a predicate made of <c>x.Property == value</c> terms joined by <c>&amp;&amp;</c>.
		/// Each property is mapped to the column whose common id is the property name; the value may be
		/// a constant or a captured variable or member; a bool becomes "Y"/"N". Any other shape is an error.
		/// </summary>
		/// <returns>Result, NoDataFound when no row matches.</returns>
		public Result Load<T>(Expression<Func<T, bool>> predicate)
		{
			Result result = Result.Success;
			SchemaTable oTable = null;

			if (predicate == null)
			{
				result = new Result(28011, ResultSeverity.Error, "SystemUserLogCollection.Load<T>: no predicate was given.");
			}
			else
			{
				result = SystemUserLog.GetSchemaTable(out oTable);
				if (result.IsSuccess)
				{
					result = AddFilter(predicate.Body, oTable);
				}
			}

			if (result.IsSuccess)
			{
				result = Load();
			}
			return result;
		}

		// Turns one term of the predicate into a value set on this collection's data store.
		private Result AddFilter(Expression expression, SchemaTable oTable)
		{
			BinaryExpression binary = expression as BinaryExpression;

			if (binary != null && binary.NodeType == ExpressionType.AndAlso)
			{
				Result result = AddFilter(binary.Left, oTable);
				if (result.IsSuccess)
				{
					result = AddFilter(binary.Right, oTable);
				}
				return result;
			}

			if (binary != null && binary.NodeType == ExpressionType.Equal)
			{
				// x.Prop == value, or value == x.Prop
				MemberExpression member = ParameterMember(binary.Left);
				Expression valueExpression = binary.Right;
				if (member == null)
				{
					member = ParameterMember(binary.Right);
					valueExpression = binary.Left;
				}

				if (member != null)
				{
					foreach (SchemaColumn oColumn in oTable.Columns)
					{
						if (oColumn.CommonID == member.Member.Name)
						{
							object value;
							try
							{
								value = Expression.Lambda(valueExpression).Compile().DynamicInvoke();
							}
							catch (Exception e)
							{
								// e.g. the value side refers to the lambda's own parameter
								return new Result(28011, ResultSeverity.Exception, e);
							}

							if (value is bool)
							{
								value = (bool)value ? "Y" : "N";
							}
							if (value == null)
							{
								return new Result(28011, ResultSeverity.Error, "SystemUserLogCollection.Load<T>: cannot compare " + member.Member.Name + " with null.");
							}
							return SetDataValue(oColumn.Name, value);
						}
					}
					return new Result(28011, ResultSeverity.Error, "SystemUserLogCollection.Load<T>: no column has the common id " + member.Member.Name + ".");
				}
			}

			return new Result(28011, ResultSeverity.Error, "SystemUserLogCollection.Load<T>: unsupported filter " + expression + "; only x.Property == value terms joined by && are allowed.");
		}

		// x.Prop (conversions stripped) when x is the lambda's parameter, else null.
		private static MemberExpression ParameterMember(Expression expression)
		{
			while (expression.NodeType == ExpressionType.Convert)
			{
				expression = ((UnaryExpression)expression).Operand;
			}
			MemberExpression member = expression as MemberExpression;
			if (member == null || member.Expression == null)
			{
				return null;
			}
			Expression owner = member.Expression;
			while (owner.NodeType == ExpressionType.Convert)
			{
				owner = ((UnaryExpression)owner).Operand;
			}
			return owner is ParameterExpression ? member : null;
		}

		#endregion

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return SystemUserLog.GetSchemaTable(out oTable);
		}

		public override void SetDefaultValues()
		{
			_systemUserLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_systemUserLogBaseData.LOGKEY = NullDefault.IntDefault;
			_systemUserLogBaseData.SESSIONID = NullDefault.StringDefault;
			_systemUserLogBaseData.USRNAME = NullDefault.StringDefault;
			_systemUserLogBaseData.VALIDSESSION = "N";
			_systemUserLogBaseData.WINDOWSNAME = NullDefault.StringDefault;
			base.SetDefaultValues();
		}
	}
}
