using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;
using Welririx.Core.Data.StmtHandler.SqlBuilder;

namespace Welririx.Core.Data
{
	/// <summary>The database vendors a provider may stand on.</summary>
	public enum PlatformVendor
	{
		POSTGRESQL,
		SQLSERVER,
		ORACLE
	}

	/// <summary>
	/// The connection to one database (PostgreSQL through Npgsql), with named transactions that nest:
	/// the outermost begin starts the real transaction, the matching outermost commit commits it, and a
	/// rollback at any depth rolls the whole of it back.
	/// </summary>
	public class CDBProvider : IDisposable
	{
		private readonly string _connectionString;
		private NpgsqlConnection _connection;
		private NpgsqlTransaction _transaction;
		private readonly Stack<string> _transactionNames = new Stack<string>();
		private readonly SqlDialect _dialect = new SqlDialect();

		public CDBProvider(string name, string connectionString)
		{
			Name = name;
			DBProviderType = name;
			_connectionString = connectionString;
			SqlBuilder = new SqlBuilderFactory(this);
		}

		public string Name { get; private set; }

		/// <summary>The kind of provider, as <see cref="ServerApplication.SwitchToProvider"/> looks it up.</summary>
		public string DBProviderType { get; private set; }

		public PlatformVendor PlatformVendor
		{
			get { return PlatformVendor.POSTGRESQL; }
		}

		public SqlDialect Dialect
		{
			get { return _dialect; }
		}

		/// <summary>The agency this provider serves; null for none.</summary>
		public int? AgencyKey { get; set; }

		public SqlBuilderFactory SqlBuilder { get; private set; }

		/// <summary>The open connection.</summary>
		public DbConnection Connection
		{
			get
			{
				if (_connection == null)
				{
					_connection = new NpgsqlConnection(_connectionString);
				}
				if (_connection.State != ConnectionState.Open)
				{
					_connection.Open();
				}
				return _connection;
			}
		}

		public bool InTransaction
		{
			get { return _transaction != null; }
		}

		/// <summary>A command on this provider's connection, in its current transaction.</summary>
		public DbCommand CreateCommand(string text)
		{
			NpgsqlCommand command = new NpgsqlCommand(text, (NpgsqlConnection)Connection);
			command.Transaction = _transaction;
			return command;
		}

		internal void Enlist(DbCommand command)
		{
			command.Connection = Connection;
			command.Transaction = _transaction;
		}

		public Result BeginTransaction(string name)
		{
			try
			{
				if (_transaction == null)
				{
					_transactionNames.Clear();
					_transaction = ((NpgsqlConnection)Connection).BeginTransaction();
				}
				_transactionNames.Push(name);
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2021, ResultSeverity.Exception, ex);
			}
		}

		public Result Commit(string name)
		{
			try
			{
				if (_transaction == null)
				{
					return Result.Success;
				}
				if (_transactionNames.Count > 0)
				{
					_transactionNames.Pop();
				}
				if (_transactionNames.Count == 0)
				{
					NpgsqlTransaction transaction = _transaction;
					_transaction = null;
					transaction.Commit();
					transaction.Dispose();
				}
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2022, ResultSeverity.Exception, ex);
			}
		}

		public Result Rollback(string name)
		{
			try
			{
				_transactionNames.Clear();
				if (_transaction != null)
				{
					NpgsqlTransaction transaction = _transaction;
					_transaction = null;
					transaction.Rollback();
					transaction.Dispose();
				}
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2023, ResultSeverity.Exception, ex);
			}
		}

		/// <summary>An integer from a database value; null and DBNull give 0.</summary>
		public int GetInt(object value)
		{
			return Converter.ConvertToInt32(value);
		}

		public void Dispose()
		{
			Rollback(null);
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}
	}

	/// <summary>The SQL that differs from one vendor to another.</summary>
	public class SqlDialect
	{
		public string CreateParameterName(string name)
		{
			return "@" + name;
		}

		public string RenderUpperFunction(string expression)
		{
			return "UPPER(" + expression + ")";
		}

		public string RenderUpperExpression(string column, string parameter)
		{
			return RenderUpperExpression(column, ComparisonOperator.EQ, parameter);
		}

		public string RenderUpperExpression(string column, ComparisonOperator op, string parameter)
		{
			return RenderUpperFunction(column) + " " + RenderOperator(op) + " " + RenderUpperFunction(parameter);
		}

		public string RenderOperator(ComparisonOperator op)
		{
			switch (op)
			{
				case ComparisonOperator.NE:
					return "<>";
				case ComparisonOperator.GT:
					return ">";
				case ComparisonOperator.GE:
					return ">=";
				case ComparisonOperator.LT:
					return "<";
				case ComparisonOperator.LE:
					return "<=";
				case ComparisonOperator.LIKE:
					return "LIKE";
				case ComparisonOperator.IS:
					return "IS";
				default:
					return "=";
			}
		}
	}
}
