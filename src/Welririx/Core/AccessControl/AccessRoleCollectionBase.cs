namespace Welririx.Core.AccessControl
{
	using System;
	using System.Security;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;

	/// <summary>
	/// Represents a collection of access roles.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0","8.4.0.0")]
	public class AccessRoleCollectionBase : Welririx.Core.Business.ComponentCollection, Welririx.Core.AccessControl.IAccessRoleCollectionBase
	{
			
		#region Variables (Private)

		private AccessRoleBase.AccessRoleBaseData _accessRoleBaseData = new AccessRoleBase.AccessRoleBaseData();

		#endregion	
		
		#region Constructors (Public)
		/// <summary>
		/// Constructs a new instance of a <see cref="AccessRoleCollectionBase"/> using the default underlying data store.  The default data store provides no data source and defaults are used.
		/// </summary>
		public AccessRoleCollectionBase() 		{
			// define the table used for this collection - used by parent for status settings.
			m_sTableName = "ACCESSROLES";

			//  add keycolumns to the base collection for this table type
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "ROLEKEY"));

			// default all the defaultable elements of the class.
			SetDefaultValues();
			
		}
	
		/// <summary>
		/// Constructs a new instance of a <see cref="AccessRoleCollectionBase"/>.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		public AccessRoleCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)		{
			// define the table used for this collection - used by parent for status settings.
			m_sTableName = "ACCESSROLES";

			//  add keycolumns to the base collection for this table type
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "ROLEKEY"));
			SetDefaultValues();
		}
		#endregion
		
		#region Properties (Public Get)
		/// <summary>
		/// Gets the child moniker
		/// </summary>
		protected override string ChildMoniker
		{	
			get
			{
				return "Welririx.Core.AccessControl.AccessRole";
			}
		}
		#endregion
		
		#region Properties (Public Get Set)
		/// <summary>
		/// Gets or sets the RoleKey.
		/// </summary>
		/// <value>The RoleKey.</value>
		public virtual int RoleKey
		{
			get { return _accessRoleBaseData.ROLEKEY; }
			set
			{
				bool bNotify = false; // we do this because we are aggregating.
				bool bRaiseOnPropertyChanged = false; // we do this because we aren't calling SetDataValue.				
				// Set dirty flag
				if (_accessRoleBaseData.ROLEKEY != value)
				{
					_accessRoleBaseData.SetDirty("ROLEKEY");
					bRaiseOnPropertyChanged = true;
					IsValid = false;
					IsLoaded = false;				
					bNotify = true; // we do this because we aren't calling SetDataValue. 
				}
				// Set Null flag
				if (Component.IsEmptyValue(value))
				{
					_accessRoleBaseData.SetNull("ROLEKEY");
					_accessRoleBaseData.ROLEKEY = NullDefault.IntDefault;
				}
				else
				{
					_accessRoleBaseData.SetNotNull("ROLEKEY");
					_accessRoleBaseData.ROLEKEY = value;
				}
				if(bNotify)
				{
					NotifyParent();
				}
				if(bRaiseOnPropertyChanged)
				{
					this.InternalOnPropertyChanged("ROLEKEY", _accessRoleBaseData.ROLEKEY);
				}
			}
		}
		#endregion
		#region Properties (Public Get - Override/Abstract/Virtual)
		/// <summary>
		/// Gets the system license.
		/// </summary>
		public override string SystemLicense
		{
			get { return SystemLicenses.ACCESS; }
		}
		/// <summary>
		/// Gets the UnderlyingData store
		/// </summary>
		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hidden)]
		public override Welririx.Core.Business.IComponentData UnderlyingDataStore
		{
			get
			{
				return _accessRoleBaseData;
			}
		}
		#endregion

		#region Methods (Public)
	
		/// <summary>
		/// Gets a value of a specific column within the factory
		/// </summary>
		/// <param name="name">The name of the value to retrieve.</param>
		/// <returns>The value of the column.  Null if the value is not set.</returns>
		public override object GetDataValue(string name)
		{
			object oReturnValue = null;
			string sName = name.ToUpper();
			
			switch (sName)
			{
				case "ROLEKEY":
					oReturnValue = _accessRoleBaseData.ROLEKEY;
					break;
				default:
					oReturnValue = base.GetDataValue(name);
					break;					
			}
			return oReturnValue;
		}

		///	<summary>
		///	Gets a schema table (SchemaTable) instance defining the schema of this.
		/// </summary>
		/// <param name="oTable">SchemaTable instance describing the attributes of this.</param>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return AccessRoleBase.GetSchemaTable(out oTable);
		}
		
		/// <summary>
		/// Method that is used by a dynamic component collection
		/// to request what the schema table is for its component
		/// </summary>
		/// <remarks>
		/// 		The reason for this method is so that any items
		/// 		that overload this method can be provided the
		/// 		opportunity to perform any overload actions that
		/// 		are required to return different schema information
		/// 		from the standard schema that is restricted based upon
		/// 		the property constraints within the file.
		/// </remarks>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return AccessRoleBase.GetSchemaTable(out oTable);
		}
		
		
		/// <summary>
		/// Sets a value of a specific column within the factory
		/// </summary>
		/// <remarks>
		/// This method directly calls the set method for value so validation rules will be enforced.  When using this method the Field name must match the column name.
		/// </remarks>
		/// <param name="name">The name of the column to set.</param>
		/// <param name="value">The value to set.</param>
		/// <seealso cref="AccessRoleCollectionBase.RoleKey"/>
		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;

			string sName = name.ToUpper();
			switch (sName)
			{
				case "ROLEKEY":
					if(value is int)
					{
						if ((int)value != _accessRoleBaseData.ROLEKEY)
						{
							// Set dirty flag
							_accessRoleBaseData.SetDirty("ROLEKEY");
							IsValid = false;
							IsLoaded = false;

							_accessRoleBaseData.ROLEKEY  = (int) value;
							NotifyParent();
							this.InternalOnPropertyChanged("ROLEKEY", _accessRoleBaseData.ROLEKEY);
						}
				
						// Set Null flag
						if (Component.IsEmptyValue(value))
						{
							_accessRoleBaseData.SetNull("ROLEKEY");
						}
						else
						{
							_accessRoleBaseData.SetNotNull("ROLEKEY");
						}
					}
					else
					{
						oResult = new Result(285011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value)));
					}
					break;

				default:
					oResult = base.SetDataValue(name, value);
					break;
					
			}
			return oResult;
		}
		
		/// <summary>
		/// Sets values for the object to its defined default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			_accessRoleBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
			_accessRoleBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			_accessRoleBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
			_accessRoleBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			_accessRoleBaseData.ROLEDESC = Welririx.Core.Business.NullDefault.StringDefault;
			_accessRoleBaseData.ROLEKEY = Welririx.Core.Business.NullDefault.IntDefault;
			_accessRoleBaseData.ROLENAME = Welririx.Core.Business.NullDefault.StringDefault;
			base.SetDefaultValues();
		}

		#endregion		
	}
}
