using System;
using System.Collections.Generic;
using System.Text;

namespace Welririx.Core
{
	/// <summary>
	/// The severity of one entry of a <see cref="Result"/>.
	/// </summary>
	public enum ResultSeverity
	{
		Success = 0,
		Information = 1,
		Warning = 2,
		ValidationError = 3,
		Error = 4,
		Exception = 5,
		Fatal = 6
	}

	/// <summary>
	/// One entry of a <see cref="Result"/>: a code, its severity and its message.
	/// </summary>
	[Serializable()]
	public class ResultItem
	{
		public ResultItem(object source, long code, ResultSeverity severity, string message, Exception exception)
		{
			Source = source;
			Code = code;
			Severity = severity;
			Message = message ?? (exception != null ? exception.Message : "");
			Exception = exception;
		}

		public object Source { get; private set; }
		public long Code { get; private set; }
		public ResultSeverity Severity { get; private set; }
		public string Message { get; private set; }
		public Exception Exception { get; private set; }

		public bool IsFailure
		{
			get { return Severity >= ResultSeverity.ValidationError; }
		}

		public override string ToString()
		{
			return String.Format("{0} {1}: {2}", Severity, Code, Message);
		}
	}

	/// <summary>
	/// The outcome of an operation: a list of entries. A result succeeds unless one of its entries
	/// is a validation error, an error, an exception or fatal. Results never change once made:
	/// <see cref="Add"/> and + give a new result.
	/// </summary>
	[Serializable()]
	public class Result
	{
		/// <summary>The code of a plain success.</summary>
		public const long DEF_OK = 0;
		/// <summary>The code GetChild answers when it has just made the child (the generated components test it, or 30).</summary>
		public const long DEF_SUCCESS = 30;
		public const long DEF_NODATAFOUND = 100;

		private readonly List<ResultItem> _items = new List<ResultItem>();

		public Result()
			: this(DEF_OK, ResultSeverity.Success, "")
		{
		}

		public Result(long code, ResultSeverity severity, string message)
			: this(null, code, severity, message)
		{
		}

		public Result(object source, long code, ResultSeverity severity, string message)
		{
			_items.Add(new ResultItem(source, code, severity, message, null));
		}

		public Result(long code, ResultSeverity severity, Exception exception)
		{
			_items.Add(new ResultItem(null, code, severity, null, exception));
		}

		private Result(IEnumerable<ResultItem> items)
		{
			_items.AddRange(items);
		}

		/// <summary>A new success result.</summary>
		public static Result Success
		{
			get { return new Result(); }
		}

		/// <summary>A new success result saying that no row was found.</summary>
		public static Result NoDataFound
		{
			get { return new Result(DEF_NODATAFOUND, ResultSeverity.Information, "No data found."); }
		}

		public ResultItem this[int index]
		{
			get { return _items[index]; }
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public bool IsSuccess
		{
			get { return !_items.Exists(i => i.IsFailure); }
		}

		public bool HasFailed
		{
			get { return !IsSuccess; }
		}

		public bool IsNoDataFound
		{
			get { return _items.Exists(i => i.Code == DEF_NODATAFOUND && !i.IsFailure); }
		}

		/// <summary>The code of the first entry of the highest severity.</summary>
		public long Code
		{
			get { return Worst.Code; }
		}

		public string Message
		{
			get
			{
				StringBuilder text = new StringBuilder();
				foreach (ResultItem item in _items)
				{
					if (item.Severity == ResultSeverity.Success)
						continue;
					if (text.Length > 0)
						text.Append("; ");
					text.Append(item.ToString());
				}
				return text.ToString();
			}
		}

		private ResultItem Worst
		{
			get
			{
				ResultItem worst = _items[0];
				foreach (ResultItem item in _items)
				{
					if (item.Severity > worst.Severity)
						worst = item;
				}
				return worst;
			}
		}

		/// <summary>Gives a new result holding the entries of both; plain success entries drop out.</summary>
		public Result Add(Result other)
		{
			if (other == null)
				return this;
			List<ResultItem> items = new List<ResultItem>(_items);
			items.AddRange(other._items);
			if (items.Exists(i => i.Severity != ResultSeverity.Success))
				items.RemoveAll(i => i.Severity == ResultSeverity.Success);
			else
				items.RemoveRange(1, items.Count - 1);
			return new Result(items);
		}

		public static Result operator +(Result a, Result b)
		{
			if (a == null)
				return b;
			return a.Add(b);
		}

		/// <summary>Throws a <see cref="ResultException"/> when the result has failed.</summary>
		public Result Assert()
		{
			if (HasFailed)
				throw new ResultException(this);
			return this;
		}

		public override string ToString()
		{
			return IsSuccess ? "Success " + Message : Message;
		}
	}

	/// <summary>
	/// An exception that carries a failed <see cref="Result"/>.
	/// </summary>
	[Serializable()]
	public class ResultException : Exception
	{
		public ResultException(Result result)
			: this(result != null ? result.Message : "", result)
		{
		}

		public ResultException(string message, Result result)
			: base(message)
		{
			Result = result;
		}

		public Result Result { get; private set; }
	}
}
