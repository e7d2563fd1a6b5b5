using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.CodeDom.Compiler;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Utility;
using Welririx.Core.Attributes;
using Welririx.Core.Data.Paging;


namespace Welririx.Core.AccessControl
{
		[GeneratedCode("Example Code Generator Rev 8.4.0.0","8.4.0.0")]
    public class RoleUserCollectionBase : LinkComponentCollection, IRoleUserCollectionBase
    {
      #region "common initialisation"	
	    	private void RoleUserCollectionBaseInit()
	    	{
	     	   m_sTableName = "ROLEUSERS";
	     	   KeyColumns.Add(new DBRef(m_sTableName, "ROLEKEY"));
	     	   KeyColumns.Add(new DBRef(m_sTableName, "USRKEY"));
		   SetDefaultValues();
	    	}
	    #endregion

	
       public RoleUserCollectionBase()
	        {
		      RoleUserCollectionBaseInit();
	        }
      public RoleUserCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
            {
		      RoleUserCollectionBaseInit();
	    }

    
      #region "Virtual definables (override the base to change behaviour)"

      protected override string ChildMoniker
       {
            get
            {
      		    return "Welririx.Core.AccessControl.RoleUser";
            }
      }
      #endregion
	
     #region "Properties"
     public virtual Int32 Role
     {
            get
            {
		        return _roleUserBaseData.ROLEKEY;
            }
            set
            {
		        bool bLinkProcess = false;
		        bool bNotifyPropertyChange = false;
		        if (_roleUserBaseData.ROLEKEY != value)
		        {
                 _roleUserBaseData.SetDirty("ROLEKEY");
			     bNotifyPropertyChange = true;
                 IsValid = false;
                 IsLoaded = false;

			     bLinkProcess = true;
		        }  
		        if(Component.IsEmptyValue(value))
		        {
                 _roleUserBaseData.SetNull("ROLEKEY");
			     _roleUserBaseData.ROLEKEY = NullDefault.IntDefault;
		        }
		        else
		        {
                 _roleUserBaseData.SetNotNull("ROLEKEY");
			     _roleUserBaseData.ROLEKEY = value;
		        }       
		        if (bLinkProcess)
		        {
		          NotifyParent();
		        }

		        if (bNotifyPropertyChange)
		        {
		          InternalOnPropertyChanged("ROLEKEY", _roleUserBaseData.ROLEKEY);
		        }

            }
  		}
     public virtual Int32 User
     {
            get
            {
		        return _roleUserBaseData.USRKEY;
            }
            set
            {
		        bool bLinkProcess = false;
		        bool bNotifyPropertyChange = false;
		        if (_roleUserBaseData.USRKEY != value)
		        {
                 _roleUserBaseData.SetDirty("USRKEY");
			     bNotifyPropertyChange = true;
                 IsValid = false;
                 IsLoaded = false;

			     bLinkProcess = true;
		        }  
		        if(Component.IsEmptyValue(value))
		        {
                 _roleUserBaseData.SetNull("USRKEY");
			     _roleUserBaseData.USRKEY = NullDefault.IntDefault;
		        }
		        else
		        {
                 _roleUserBaseData.SetNotNull("USRKEY");
			     _roleUserBaseData.USRKEY = value;
		        }       
		        if (bLinkProcess)
		        {
		          NotifyParent();
		        }

		        if (bNotifyPropertyChange)
		        {
		          InternalOnPropertyChanged("USRKEY", _roleUserBaseData.USRKEY);
		        }

            }
  		}
      #endregion
		
      public override string SystemLicense
      {
	    
            get
            {
                return "";
            }
      
      }
      [ClientVisibility(ClientVisibility.VisibilityLevel.Private)]
      public override IComponentData UnderlyingDataStore
      {
	      get
	      {
		      return _roleUserBaseData;
	      }
      }
      #region "Indexers"
      public override Object GetDataValue(string name)
        {
            Object oResult = null;
            switch (name.ToUpper())
            {
               case "ROLEKEY" :
			   oResult = _roleUserBaseData.ROLEKEY;
			   break;
               case "USRKEY" :
			   oResult = _roleUserBaseData.USRKEY;
			   break;
                default:
			   oResult = base.GetDataValue(name);
			   break;
            }
		     return oResult;
        }
		public static Result GetSchemaTable(out SchemaTable oTable)
	    {
		     return RoleUserBase.GetSchemaTable(out oTable);
	    }
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return RoleUserBase.GetSchemaTable(out oTable);
        }
        public override Result SetDataValue(string name, Object value)
        {
            Result res = Result.Success;

            switch (name.ToUpper())
            {
                case "ROLEKEY" :
			  if(value is Int32)
			  {
                   if((Int32)value != _roleUserBaseData.ROLEKEY)
                   {
                      _roleUserBaseData.SetDirty("ROLEKEY");
				  IsValid = false;
                      IsLoaded = false;

				  _roleUserBaseData.ROLEKEY = (Int32)value;
				  NotifyParent();	     
				  InternalOnPropertyChanged("ROLEKEY", _roleUserBaseData.ROLEKEY);
			      }
 			      if(Component.IsEmptyValue(value))
			      {
                      _roleUserBaseData.SetNull("ROLEKEY");
			      }
			      else
			      {
				    	_roleUserBaseData.SetNotNull("ROLEKEY");

			      }
			  }
			  else
			  {
                      res = new Result(28011, ResultSeverity.Error, 
                       LoadLocalString("Component_ErrorInvalidValue",
                       new string[] {name,
                                    "System.Int32",
                                    Convert.ToString(value)
                                   }
                       )
                      );
			  }
			  break;
                   case "USRKEY" :
			  if(value is Int32)
			  {
                   if((Int32)value != _roleUserBaseData.USRKEY)
                   {
                      _roleUserBaseData.SetDirty("USRKEY");
				  IsValid = false;
                      IsLoaded = false;

				  _roleUserBaseData.USRKEY = (Int32)value;
				  NotifyParent();	     
				  InternalOnPropertyChanged("USRKEY", _roleUserBaseData.USRKEY);
			      }
 			      if(Component.IsEmptyValue(value))
			      {
                      _roleUserBaseData.SetNull("USRKEY");
			      }
			      else
			      {
				    	_roleUserBaseData.SetNotNull("USRKEY");

			      }
			  }
			  else
			  {
                      res = new Result(28011, ResultSeverity.Error, 
                       LoadLocalString("Component_ErrorInvalidValue",
                       new string[] {name,
                                    "System.Int32",
                                    Convert.ToString(value)
                                   }
                       )
                      );
			  }
			  break;
                default:
                   res = base.SetDataValue(name, value);
                   break;
            }

            return res;

        }
        #endregion

	
      public override void SetDefaultValues()
      {
		_roleUserBaseData.ADDBY = NullDefault.StringDefault;
		_roleUserBaseData.ADDDTTM = NullDefault.DateTimeDefault;
		_roleUserBaseData.MODBY = NullDefault.StringDefault;
		_roleUserBaseData.MODDTTM = NullDefault.DateTimeDefault;
		_roleUserBaseData.ROLEKEY = NullDefault.IntDefault;
		_roleUserBaseData.USRKEY = NullDefault.IntDefault;
	     base.SetDefaultValues();
      }
		
        #region "Member variables"
        private RoleUserBase.RoleUserBaseData _roleUserBaseData = new RoleUserBase.RoleUserBaseData();

        #endregion

    }
}
