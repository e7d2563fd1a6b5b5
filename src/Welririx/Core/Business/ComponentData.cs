using System;
using System.Collections.Generic;
using System.Reflection;

namespace Welririx.Core.Business
{
	/// <summary>The values of one row of a component, with a null and a dirty flag for each column.</summary>
	public interface IComponentData
	{
		int GetColumnIndex(string name);
		bool HasColumn(string column);
		object GetValue(string column);
		void SetValue(string column, object value);
		Type GetColumnType(string column);
		bool IsNull(string column);
		bool IsDirty(string column);
		void SetNull(string column);
		void SetNotNull(string column);
		void SetDirty(string column);
		void ClearDirty();
	}

	/// <summary>
	/// The base of the generated data classes, whose public fields are named after the columns. A column is null until
	/// a value is set on it or loaded into it.
	/// </summary>
	[Serializable()]
	public abstract class ComponentData<T> : IComponentData where T : ComponentData<T>
	{
		private static readonly Dictionary<string, FieldInfo> _fields = ReadFields();
		private readonly bool[] _null;
		private readonly bool[] _dirty;

		protected ComponentData(int columnCount)
		{
			_null = new bool[columnCount];
			_dirty = new bool[columnCount];
			for (int i = 0; i < columnCount; i++)
			{
				_null[i] = true;
			}
		}

		private static Dictionary<string, FieldInfo> ReadFields()
		{
			Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>(StringComparer.OrdinalIgnoreCase);
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				fields[field.Name] = field;
			}
			return fields;
		}

		public abstract int GetColumnIndex(string name);

		protected abstract void Copy(T from, T to);

		public bool HasColumn(string column)
		{
			return _fields.ContainsKey(column);
		}

		public object GetValue(string column)
		{
			return _fields[column].GetValue(this);
		}

		public void SetValue(string column, object value)
		{
			_fields[column].SetValue(this, value);
		}

		public Type GetColumnType(string column)
		{
			return _fields[column].FieldType;
		}

		public bool IsNull(string column)
		{
			int index = GetColumnIndex(column);
			return index < 0 || _null[index];
		}

		public bool IsDirty(string column)
		{
			int index = GetColumnIndex(column);
			return index >= 0 && _dirty[index];
		}

		public void SetNull(string column)
		{
			SetFlag(_null, column, true);
		}

		public void SetNotNull(string column)
		{
			SetFlag(_null, column, false);
		}

		public void SetDirty(string column)
		{
			SetFlag(_dirty, column, true);
		}

		public void ClearDirty()
		{
			Array.Clear(_dirty, 0, _dirty.Length);
		}

		private void SetFlag(bool[] flags, string column, bool value)
		{
			int index = GetColumnIndex(column);
			if (index >= 0)
			{
				flags[index] = value;
			}
		}
	}

	/// <summary>The values that stand for "no value".</summary>
	public static class NullDefault
	{
		public const int IntDefault = 0;
		public const string StringDefault = "";
		public static readonly DateTime DateTimeDefault = DateTime.MinValue;
	}

	/// <summary>Switches of a component's batch mode.</summary>
	[Flags]
	public enum ComponentBatchFlags
	{
		None = 0,
		CreateIfNewProviderGiven = 1,
		AllowNonTransActable = 2
	}
}
