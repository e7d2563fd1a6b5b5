using System;
using System.Collections;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.DBAccess;
using Welririx.Core.Security;
using Welririx.Core.Security.Cryptography;
using Welririx.Core.Cache;
using Welririx.Core.Attributes;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// This class represents a AccessGroup object.
	/// </summary>
	[Serializable()]	
	public class AccessGroup : Welririx.Core.AccessControl.AccessGroupBase, IAccessGroup
	{
		#region private variables
		int _accessId = 0;
		private System.Collections.Hashtable _updatedClonedKeys = new System.Collections.Hashtable();
		private System.Collections.Hashtable _templateGroups = new System.Collections.Hashtable();
		private System.Collections.Hashtable _templateItems = new System.Collections.Hashtable();
		#endregion

		#region Properties

		/// <summary>
		/// Specifies the primary key of this access group's
		/// parent access group.
		/// 
		/// This property is read only.
		/// </summary>
		public int GroupParentKey
		{
			get 
			{ 
				return (int)GetDataValue("PARENTKEY");
			}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Updates the application permissions of the access groups considered children 
		/// of the access group associated with the supplied client access group. 
		/// </summary>
		/// <returns>The result of the operation.</returns>
		[Obsolete("This method has been deprecated, use the Update method")]
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Serializable|Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.XmlSerializable)]
		public Result UpdateClonedAccessGroups()
		{
			return Update();
		}

		/// <summary>
		/// Copies a template group's access items and child groups onto a destination group,
		/// recursing down the template tree. Items and child groups are matched by name, ignoring
		/// case.
		/// </summary>
		private Result RecursiveUpdate(int TemplateKey, int DestinationKey)
		{
			Result ret = Result.Success;

			//Prevents multiple calls from recursively updated this instance of Access Group
			if (!_updatedClonedKeys.ContainsKey(DestinationKey))
			{
				_updatedClonedKeys.Add(DestinationKey,null);

				// Only template keys above 999 are copied; for lower keys the destination is still
				// marked as visited but left unchanged.
				if(TemplateKey > 999)
				{
						IAccessItemCollection acTempItems;

						IAccessItemCollection userAccessItems = (IAccessItemCollection) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItemCollection",null,UserInfo);
						if (userAccessItems != null)
						{

							userAccessItems.AccessGroup = DestinationKey;
							userAccessItems.Load();

							// Each template's item list is loaded once and reused for every
							// destination during one Update.
							if (_templateItems.ContainsKey(TemplateKey))
							{
								acTempItems = _templateItems[TemplateKey] as IAccessItemCollection;
							}
							else
							{
								acTempItems = (IAccessItemCollection) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItemCollection",null,UserInfo);
								acTempItems.AccessGroup = TemplateKey;
								acTempItems.Load();
								_templateItems.Add(TemplateKey,acTempItems);
							}

							foreach (IAccessItem acItem in acTempItems)
							{
								// Items with GroupPermission set are skipped, because Add gives
								// every new group its own permission item.
								if (!acItem.GroupPermission && !IsAccessItemInCollection(acItem.AccessName,userAccessItems))
								{
									//If the destination group does not have the retrieved access item add it

									IAccessItem newAcItem = (IAccessItem) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem",null,UserInfo);

									if (newAcItem != null)
									{
										newAcItem.AccessGroup.AccessGroupKey = DestinationKey;
										newAcItem.AccessName = acItem.AccessName;

										// Each copied item is added in its own transaction, so
										// items already committed stay if a later item fails.
										ret += newAcItem.BeginTransaction("RecursiveUpdate");

										try
										{
											if (ret.IsSuccess)
											{
												ret += newAcItem.Add();

												if (ret.IsSuccess)
												{
													ret = newAcItem.CommitTransaction("RecursiveUpdate");
												}
												else
												{
													ret += newAcItem.RollBackTransaction("RecursiveUpdate");
												}
											}
										}
										catch (Exception ex)
										{
											ret += newAcItem.RollBackTransaction("RecursiveUpdate");

											ret += new Result(2033, ResultSeverity.Error, ex);
										}
									}
								}
							}
						}

						//Update Access Item for all available clone/template access group items
						{
							IAccessGroupCollection acTempGroups;
							IAccessGroupCollection userGroups = (IAccessGroupCollection) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroupCollection",null,UserInfo);
							
							if (userGroups != null)
							{
								// Each template's child groups are loaded once and reused for
								// every destination during one Update.
								if(_templateGroups.ContainsKey(TemplateKey))
								{
									acTempGroups = _templateGroups[TemplateKey] as IAccessGroupCollection;
								}
								else
								{
									acTempGroups = (IAccessGroupCollection) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroupCollection",null,UserInfo);
									acTempGroups.AccessGroupParent = TemplateKey;
									acTempGroups.Load();
									_templateGroups.Add(TemplateKey,acTempGroups);
								}

								userGroups.AccessGroupParent = DestinationKey;
								userGroups.Load();

								foreach(IAccessGroup grp in acTempGroups)
								{
									int newDestinationKey = 0;

									//Add the cloned access group item if necessary
									if(!IsAccessGroupInCollection(grp.AccessGroupName,userGroups,out newDestinationKey))
									{
										IAccessGroup newAccessGroup = (IAccessGroup) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup",null,UserInfo);

										if (newAccessGroup != null)
										{
											newAccessGroup.AccessGroupParent.AccessGroupKey = DestinationKey;
											newAccessGroup.AccessGroupName = grp.AccessGroupName;

											int accessId;

#pragma warning disable 618
											// addAccessGrp is obsolete and forwards to Add, which
											// also creates the new group's permission item.
											ret += newAccessGroup.addAccessGrp(out accessId);
#pragma warning restore 618

											newDestinationKey = newAccessGroup.AccessGroupKey;
										}
									}

									//Update the Access Items for the cloned access group
									ret += RecursiveUpdate(grp.AccessGroupKey,newDestinationKey);
								}
							}
						}
					}
			}

			return ret;
		}

		/// <summary>
		/// Compares names ignoring case, so "Admin" and "ADMIN" count as the same item.
		/// </summary>
		private bool IsAccessItemInCollection(string AccessName, IAccessItemCollection Coll)
		{
			bool ret = false;

			foreach( IAccessItem MemItem in Coll )
			{
				if(String.Compare(MemItem.AccessName, AccessName, true) == 0)
				{
					ret = true;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// iGroupKey is 0 when no group with that name is found.
		/// </summary>
		private bool IsAccessGroupInCollection(string GroupName, IAccessGroupCollection Coll , out int iGroupKey)
		{
			bool ret = false;
			iGroupKey = 0;

			foreach( IAccessGroup MemItem in Coll )
			{
				if(String.Compare(MemItem.AccessGroupName, GroupName, true) == 0)
				{
					ret = true;
					iGroupKey = MemItem.AccessGroupKey;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Adds the access group to the database.
		/// </summary>
		/// <param name="accId">Outputs the access group id number of the newly added
		/// access group.</param>
		/// <returns>The result of the operation.</returns>
		[Obsolete("This method has been deprecated, use the Add method")]
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Serializable|Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.XmlSerializable)]
		public Result addAccessGrp(out int accId)
		{
			return Add(out accId);
		}

		/// <summary>
		/// Deletes an access group from the database.  Client
		/// should take care to insure that no users still
		/// reference the access group marked for deletion.
		/// </summary>
		/// <param name="groupKey">The group key for the access
		/// group being deleted.</param>
		[Obsolete("This method is no longer necessary since the GroupKey should be retrieved from this object's AccessGroupKey property and not passed in.  Please use the Delete() method.")]
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Serializable|Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.XmlSerializable)]
		public Result DeleteAccessGrp(int groupKey)
		{
			this.AccessGroupKey = groupKey;

			return Delete();
		}



		/// <summary>
		/// Deletes the whole subtree below delNode, deepest groups first, so no group is removed
		/// while children still point to it through PARENTKEY.
		/// </summary>
		private Result DeleteChildNodes(int delNode)
		{
			Result ret = Result.Success; // set a valid state as an initial assumption

			IAccessGroupCollection children = (IAccessGroupCollection) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroupCollection",null,UserInfo);
			{
				children.AccessGroupParent = delNode;
				((IPager)children).MaxRecords = 0;
				((IPager)children).AutoPage = false;

				ret = children.Load();

				// A load that finds no children returns NoDataFound, which also counts as success,
				// so the loop is skipped.
				if(ret.IsSuccess && ret.Code != Result.NoDataFound.Code)
				{
					// Remove all children
					int i;
					int iCount = children.Count;

					// Walks backwards and stops at the first failure; the caller rolls back the
					// whole transaction.
					for (i=iCount-1; i >= 0 && ret.IsSuccess; i--)
					{
						int newDelNodeKey = ((IAccessGroup)children[i]).AccessGroupKey;

						ret = DeleteChildNodes(newDelNodeKey);

						if (!ret.IsSuccess )
							break;

						ret = ((IAccessGroup)children[i]).Delete();

					}
				}
			}

			return ret;
		}

		public Result GetGroupNode(out IPermissionName aNode)
		{
			Result ret = Result.Success;

			aNode = new PermissionName();

			aNode.GroupKey = AccessGroupKey;
			aNode.GroupName = AccessGroupName;
			aNode.GroupParent = GroupParentKey;
			aNode.Display = Display;

			return ret;
		}

		/// <summary>
		/// Adds an AccessGroup record to the underlying datasource.
		/// </summary>
		public override Result Add()
		{
			Result ret = Result.Success; // set a valid state as an initial assumption

			// The group row and its permission item are written in one transaction, so either both
			// exist or neither does.
			ret = BeginTransaction("A_1018_3457");

			if (ret.IsSuccess)
			{
				try
				{
					ret = AddInternal();

					if (ret.IsSuccess)
					{
						// reset flags
						_accessId = 0;

						// create the new AccessItem (no need to verify NULL since we are creating)
						// no need to check the group access, because Supervisors can always add groups.
						IAccessItem ai = (IAccessItem) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem",null,UserInfo);

						// populate keys of the new AccessItem
						ai.AccessGroup.AccessGroupKey = this.AccessGroupKey;
						ai.AccessName = this.AccessGroupName;
						ai.LowVersion = this.LowVersion;
						ai.HighVersion = this.HighVersion;
						ai.GroupPermission = true;

						// Add the AccessItem
						ret = ai.Add();

						if (ret.IsSuccess)
						{
							// Get the new key before releasing the object
							_accessId = ai.AccessId;

							ret = CommitTransaction("A_1018_3457");
						}
						else
						{
							ret += RollBackTransaction("A_1018_3457");
						}
					}
					else
					{
						ret += RollBackTransaction("A_1018_3457");
					}
				}
				catch (Exception ex)
				{
					ret += RollBackTransaction("A_1018_3457");

					ret += new Result(2031, ResultSeverity.Error, ex);
				}
			}

			return ret;
		}

		/// <summary>
		/// Adds an AccessGroup record to the underlying datasource.
		/// </summary>
		public Result Add(out int accessId)
		{
			Result ret = Add();

			if (ret.IsSuccess)
			{
				accessId = _accessId;
			}
			else
			{
				// On failure the id is 0, never a stale value.
				accessId = 0;
			}

			return ret;
		}

		/// <summary>
		/// Modifies the attributes for the access group into the database.
		/// Note that only the access group attributes may be modified. (ie
		/// the access group id can not be modified.
		/// </summary>
		/// 
		/// <returns>The result of the operation.</returns>
		[Obsolete("Use Update() method instead")]
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.XmlSerializable|Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Serializable)]
		public Result UpdateAccessGroup()
		{
			Result ret = Result.Success; // set a valid state as an initial assumption

			ret = BeginTransaction("U_1018_3457");

			if (ret.IsSuccess)
			{
				try
				{
					ret = UpdateInternal();

					if (ret.IsSuccess)
					{
						ret = CommitTransaction("U_1018_3457");

						if (ret.IsSuccess)
						{
							// Access caches are cleared only after the commit, so they never
							// reload rows that are later rolled back.
							ret += UserInfo.ClearAccessCaches();
						}
					}
					else
					{
						ret += RollBackTransaction("U_1018_3457");
					}
				}
				catch (Exception ex)
				{
					ret += RollBackTransaction("U_1018_3457");

					ret += new Result(2032, ResultSeverity.Error, ex);
				}
			}

			return ret;
		}

		public override Result Update()
		{
			Result ret = Result.Success;

			//Prevents multiple calls from recursively updated this instance of Access Group
			if (!_updatedClonedKeys.ContainsKey(AccessGroupKey))
			{
				// SourceGroupKey defaults to 1, so only groups that were given a source are
				// refreshed from it. For example, a group with SourceGroupKey 1005 receives every
				// item and child group of group 1005 that it lacks.
				if (SourceGroupKey > 1)
				{
					IAccessGroup grp = (IAccessGroup) ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup",null,UserInfo);

					if (grp != null)
					{
						grp.AccessGroupKey = SourceGroupKey;

						ret = grp.LoadByKey();

						// A source group that no longer exists skips the copy, and the group's own
						// update still runs.
						if (!ret.IsNoDataFound)
						{
							ret += RecursiveUpdate(SourceGroupKey, AccessGroupKey);
						}
					}
				}

				if (ret.IsSuccess)
				{
#pragma warning disable 618
					ret += UpdateAccessGroup();
#pragma warning restore 618
				}

				// The visited keys and template caches last only for one Update, so the next call
				// reloads the templates from the database.
				_updatedClonedKeys.Clear();
				_templateGroups.Clear();
				_templateItems.Clear();
			}

			return ret;
		}

		/// <summary>
		/// Deletes an AccessGroup record from the underlying datasource.
		/// </summary>
		public override Result Delete()
		{
			Result ret = Result.Success; // set a valid state as an initial assumption
			int SavedKey = AccessGroupKey;

			// An unset key holds NullDefault.IntDefault, and deleting with it is refused before
			// any transaction starts.
			if (AccessGroupKey == NullDefault.IntDefault)
			{
				ret = new Result(2004, ResultSeverity.Error, "Delete() requires a valid AccessGroupKey is set.  Set a valid key before calling this method.");
			}

			if (ret.IsSuccess)
			{

				ret = BeginTransaction("D_1018_3457");

				if (ret.IsSuccess)
				{
					try
					{
						// delete the child access groups
						ret = DeleteChildNodes(SavedKey);

						if (ret.IsSuccess)
						{
							// restore the object to its original state
							AccessGroupKey = SavedKey;

							// If the row itself is gone, the child deletions are still committed.
							ret = LoadByKey();

							if(ret.IsSuccess && ret.Code != Result.NoDataFound.Code)
							{
								ret = DeleteInternal();
							}

							if(ret.IsSuccess)
							{
								ret = CommitTransaction("D_1018_3457");

								if (ret.IsSuccess)
								{
									ret += UserInfo.ClearAccessCaches();
								}
							}
						}

						// detect any failure in the routine and rollback changes.
						if (ret.HasFailed)
							ret += RollBackTransaction("D_1018_3457");
					}
					catch (Exception exc)
					{
						ret += RollBackTransaction("D_1018_3457");

						ret += new Result(2031, ResultSeverity.Error, exc);
					}
				}
			}
			return ret;
		}
		#endregion
	}
}
