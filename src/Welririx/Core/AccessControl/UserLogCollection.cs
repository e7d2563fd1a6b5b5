using System;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Data;
using Welririx.Core.Data.Query;
using Welririx.Core.Business;
using Welririx.Core.Environment;


namespace Welririx.Core.AccessControl
{

	/// <summary>
	/// Lightweight base class for Welririx.Core.AccessControl.UserLog
	/// </summary>
	/// <remarks>
	/// You should not use this collection base class directly, since it doesn't
	/// provide any custom business logic. Any instance of this type returned
	/// by WelririxAPI usually should be ignored in favour of its parent class.
	/// </remarks>
	[global::System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class UserLogCollectionBase : ComponentCollection, IUserLogCollectionBase
	{
		/// <summary>
		/// Both constructors must register the same table, key column and parent link to ZACCUSR,
		/// or deserialized instances would differ from new ones.
		/// </summary>
		public UserLogCollectionBase()
		{
			#region DataLayout
			this.m_sTableName = "ZUSRLOG";
			this.KeyColumns.Add(new DBRef(m_sTableName, "USERLOGKEY"));
			this.ParentLinkages.Add(
				new DBParentLinkage( "USRKEY", "USRKEY", "ZACCUSR" ));
			#endregion
			this.SetDefaultValues();
		}

		#region Paste This Into Serialization constructor
		public UserLogCollectionBase(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context): 
				base(info,context)
		{
			#region DataLayout
			this.m_sTableName = "ZUSRLOG";
			this.KeyColumns.Add(new DBRef(m_sTableName, "USERLOGKEY"));
			this.ParentLinkages.Add(
				new DBParentLinkage( "USRKEY", "USRKEY", "ZACCUSR" ));
			#endregion
			this.SetDefaultValues();
		}
		#endregion
	
		protected override string ChildMoniker
		{
			get { return "Welririx.Core.AccessControl.UserLog";}
		}

		#region Component.DataStore
		/// <summary>
		/// Holds all eight UserLogBase columns, even though this class exposes only User and
		/// UserLogKey.
		/// </summary>
		UserLogBase.UserLogBaseData _userLogBaseData = new UserLogBase.UserLogBaseData();
		#endregion
		#region All public properties
		#region User
		/// <summary>
		/// Gets or sets the User property. 
		/// </summary>
		/// <value><see cref="int" />, Nullable</value>
		/// <remarks>User property
	/// </remarks>
		public virtual int User 
		{
			get
			{
				if (base.CanAutoLoad("USRKEY"))
				{
					LoadByKey();
				}
                return	_userLogBaseData.USRKEY;
			}
			set
			{   
				if (base.CanAutoLoad("USRKEY"))
				{
					LoadByKey();
				}
                // The dirty check compares the raw value before it is normalized. Setting an empty
                // value stores NullDefault.IntDefault and flags the column null.
                bool corrected = false;
								
                if (_userLogBaseData.USRKEY != value)
                { 
                    // Only set dirty if it's not equal
                    _userLogBaseData.SetDirty("USRKEY");
                    corrected = true; 
                }

                if (Component.IsEmptyValue(value))
                {
                    _userLogBaseData.SetNull("USRKEY");
                    _userLogBaseData.USRKEY = NullDefault.IntDefault;
                }
                else
                {
                    _userLogBaseData.SetNotNull("USRKEY");
                    _userLogBaseData.USRKEY = value;
                }

                if(corrected)
                {
                    InternalOnPropertyChanged("USRKEY", _userLogBaseData.USRKEY);
                }
			}
		}
		#endregion
		#region UserLogKey
		/// <summary>
		/// Gets or sets the UserLogKey property. This is also the primary key.
		/// </summary>
		/// <value><see cref="int" />, Not-Nullable</value>
		/// <remarks>User Log Key
	/// </remarks>
		public virtual int UserLogKey 
		{
			get
			{
                return	_userLogBaseData.USERLOGKEY;
			}
			set
			{   
                bool corrected = false;
				bool invalidated = false;
								
                // A new key clears IsValid and IsLoaded, so the next auto-load fetches the record
                // for the new key.
                if (_userLogBaseData.USERLOGKEY != value)
                { 
                    // Only set dirty if it's not equal
                    _userLogBaseData.SetDirty("USERLOGKEY");
                    invalidated = true;
                    IsValid = false;
					IsLoaded = false;
                    corrected = true;
                }

                if (Component.IsEmptyValue(value))
                {
                    _userLogBaseData.SetNull("USERLOGKEY");
                    _userLogBaseData.USERLOGKEY = NullDefault.IntDefault;
                }
                else
                {
                    _userLogBaseData.SetNotNull("USERLOGKEY");
                    _userLogBaseData.USERLOGKEY = value;
                }

				if (corrected)
				{
					// Call NotifyParent before calling InternalOnPropertyChanged because
					// InternalOnPropertyChanged may cause an exception and we would not
					// notify our parent. 
					NotifyParent();
				}
                // invalidated and corrected are always set together, so both notifications fire or
                // neither does.
                if(invalidated)
                {
                    InternalOnPropertyChanged("USERLOGKEY", _userLogBaseData.USERLOGKEY);
                }
			}
		}
		#endregion

		#region System License...
		/// <summary>
		/// Gets the System License
		/// </summary>
        public override string SystemLicense
		{
            get 
            {
			    string s_SysLic = "";
                return s_SysLic;
            }
		}
		#endregion
		#endregion	

		#region UnderlyingDataStore
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _userLogBaseData; }
		}
		#endregion

		#region Component Implementation
		#region GetDataValue
		public override object GetDataValue(string name) 
		{ 
			object dataValue = null;
			switch (name.ToUpper())
			{
				#region AttributeMappings
				#region USERLOGKEY
				// The key column is read without auto-loading, matching the UserLogKey getter.
				case "USERLOGKEY":
					dataValue = _userLogBaseData.USERLOGKEY;
					break;
				#endregion
				#region USRKEY
				case "USRKEY":
					if (base.CanAutoLoad(name))
					{
						LoadByKey();
					}
					dataValue = _userLogBaseData.USRKEY;
					break;
				#endregion
				#endregion
				default:
					dataValue = base.GetDataValue(name);
					break;
			}
			return dataValue;
		}
		#endregion
		#region GetSchemaTable
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return UserLogBase.GetSchemaTable(out oTable);
        }
		#endregion
		#region GetTheSchemaTable
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
            oTable = null;
            // Unlike UserLogBase.GetTheSchemaTable, no parent class columns are appended here.
            return UserLogBase.GetSchemaTable(out oTable);
		}
		#endregion
		#region SetDataValue
		public override Result SetDataValue(string name, object value) 
		{ 
			Result result = new Result();
			switch (name.ToUpper())
			{
				#region AttributeMappings
				#region USERLOGKEY
				case "USERLOGKEY":
					#region IntegerCode
					// Only a boxed int is accepted. A long, a string or null returns error 28011
					// and leaves the data unchanged.
					if (value is int)
					{
						if( ((int) value) != _userLogBaseData.USERLOGKEY )
						{ 
							_userLogBaseData.SetDirty("USERLOGKEY"); 
							IsValid = false;
					IsLoaded = false;
									_userLogBaseData.USERLOGKEY = ((int) value);
							NotifyParent();
							InternalOnPropertyChanged("USERLOGKEY", _userLogBaseData.USERLOGKEY);
						}
						// Unlike the UserLogKey setter, an empty value is stored as given and only
						// flagged null.
						if ( Component.IsEmptyValue(value) )
						{ _userLogBaseData.SetNull("USERLOGKEY"); }
						else
						{ _userLogBaseData.SetNotNull("USERLOGKEY"); }
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, 
						  LoadLocalString("Component_ErrorInvalidValue", 
						  name, "System.Int32", Convert.ToString(value)));
					}
					#endregion
					break;
				#endregion
				#region USRKEY
				case "USRKEY":
					if (base.CanAutoLoad(name))
					{
						LoadByKey();
					}
					#region IntegerCode
					if (value is int)
					{
						if( ((int) value) != _userLogBaseData.USRKEY )
						{ 
							_userLogBaseData.SetDirty("USRKEY"); 
									_userLogBaseData.USRKEY = ((int) value);
							InternalOnPropertyChanged("USRKEY", _userLogBaseData.USRKEY);
						}
						if ( Component.IsEmptyValue(value) )
						{ _userLogBaseData.SetNull("USRKEY"); }
						else
						{ _userLogBaseData.SetNotNull("USRKEY"); }
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, 
						  LoadLocalString("Component_ErrorInvalidValue", 
						  name, "System.Int32", Convert.ToString(value)));
					}
					#endregion
					break;
				#endregion
				#endregion
				default:
					result = base.SetDataValue(name, value);
					break;
			}
			return result;
		}
		#endregion

		#region SetDefaultValues
		/// <summary>
		/// Resets every column, not just the two exposed here, because the store is the full
		/// UserLogBaseData.
		/// </summary>
		public override void SetDefaultValues()
		{
			_userLogBaseData.ADDBY = NullDefault.StringDefault;
			_userLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.AUTHCODE = NullDefault.StringDefault;
			_userLogBaseData.MODBY = NullDefault.StringDefault;
			_userLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.USERLOGKEY = NullDefault.IntDefault;
			_userLogBaseData.USGDTTM = NullDefault.DateTimeDefault;
			_userLogBaseData.USRKEY = NullDefault.IntDefault;
			base.SetDefaultValues();
		}
		#endregion
		#endregion
		

	}

	#region Strongly Typed Collection
	#region UserLogCollection
	/// <summary>
	/// This collection is strongly-typed.
	/// </summary>
	/// <remarks>
	/// This class presents a type-safe way of iterating
	/// through and using the collection
	/// </remarks>
	[Serializable]
	public class UserLogCollection : UserLogCollectionBase, IUserLogCollection
	{
        #region Methods
		#region GetLatest
		/// <summary>
		/// Loads the collection and returns the entry with the newest EffectiveDate, or null when
		/// there are none. The load result is returned either way.
		/// </summary>
		public Result GetLatest(out IUserLog latest)
		{
			TimeComparer comparer = TimeComparer.Instance;
			Result rslt = Load();
			if (Count > 0)
			{
				latest = this[0] as IUserLog;
				foreach (IUserLog userLog in this)
				{
					userLog.EffectiveDate.ToString();
					// Only a strictly newer date replaces the current pick, so on ties the
					// earliest position wins. With dates 1 Jan, 5 Mar and 5 Mar, the first 5 Mar
					// entry is returned.
					if (comparer.Compare(latest,userLog) < 0)
					{
						latest = userLog;
					}
				}
			}
			else
			{
				latest = null;
			}	
			return rslt;
		}
		#endregion
		#region TimeComparer
		private class TimeComparer : System.Collections.IComparer
		{
			public static readonly TimeComparer Instance = new TimeComparer();

			public int Compare(object x, object y)
			{
				IUserLog userLog1 = x as IUserLog;
				IUserLog userLog2 = y as IUserLog;
				// Null or non-IUserLog entries sort before any real entry, and two of them compare
				// equal.
				if (object.ReferenceEquals(userLog1,null))
				{
					if(object.ReferenceEquals(userLog2,null))
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
				if (object.ReferenceEquals(userLog2,null))
				{
					return 1;
				}
				return userLog1.EffectiveDate.CompareTo(userLog2.EffectiveDate);
			}

			/// <summary>Prevents a default instance of the <see cref="TimeComparer"/> class from being created.</summary>
			private TimeComparer() {}
		}
		#endregion
		#region IsPasswordUnique
		/// <summary>
		/// unique stays false if Load fails. Otherwise the newest historyLength entries are checked
		/// for a match with password.
		/// </summary>
		public Result IsPasswordUnique(string password, int historyLength, out bool unique)
		{
			unique = false;
			Result rslt = Load();
			if (rslt.IsSuccess)
			{
				// There were no records and thus the password can be anything.
				unique = true;
				
				// Make copy in case Collection.Sort actually changes collection
				System.Collections.ArrayList logs = new System.Collections.ArrayList(this);
				
				// Sort by effective date ascending
				logs.Sort(UserLogCollection.TimeComparer.Instance);
				
				//Reverse the sort so that most recent date is first
				logs.Reverse();

				// Now limit the number of recs to look at... if historyLength == -1 then use all records
				if(historyLength == -1)
				{
					// -1 means the whole history. With 10 logs, historyLength 3 checks the 3
					// newest entries and 20 checks all 10.
					historyLength = logs.Count;
				}
				else
				{
					// Zero or any negative value other than -1 checks no entries, leaving unique
					// true.
					historyLength = System.Math.Min(historyLength,logs.Count);
				}
				
				// Iterate through all records until't we find an instance that cause the user to return
				// to an earlier password
				for (int i = 0;i < historyLength;i++)
				{
					// The sort is ascending and then reversed, so index 0 is the newest entry. The
					// order among equal dates is not fixed.
					IUserLog log = logs[i] as IUserLog;
					#pragma warning disable 0618
					if (AccessUser.ComparePasswordToAuthCode(password,log.AuthorizationCode))
					#pragma warning restore 0618
					{
						// There was an instance of the same auth code in the history
						unique = false;
						break;
					}
				}
			}
			return rslt;
		}
		#endregion
      #endregion
	}
	#endregion
	#endregion

}
