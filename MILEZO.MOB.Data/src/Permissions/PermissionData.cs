/*
 * Keeps in-memory copies of the current user's permission records and organization-user records.
 * Initialize fills both lists from full reads of the local tables and must run before the Find
 * methods can return anything. Afterwards, OnDataChanged routes each change set by resource id to
 * a handler that applies its create, update and delete entries to the matching list. Uninitialize
 * empties both lists.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Integrity;
using MOB.Common.DB;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Sync.Model;

namespace MILEZO.MOB.Data.Permissions
{
    public class PermissionData : IDataChangedListener
    {
        private IDatabaseService mDbService;

        /// <summary>
        /// Searched linearly by Id; the list is unsorted, and updates re-append items, so the order
        /// shifts over time.
        /// </summary>
        private List<PermissionMe> mPermissionMeList;
        private List<OrganizationUserMe> mOrganizationUserMeList;

        public PermissionData(IDatabaseService dbService)
        {
            mDbService = dbService;

            mPermissionMeList = new List<PermissionMe>();
            mOrganizationUserMeList = new List<OrganizationUserMe>();
        }

        public void Initialize()
        {
            using (var uow = mDbService.CreateReadable())
            {
                mPermissionMeList.Clear();
                // The cleared list is thrown away and replaced by a new list from the query, so
                // earlier contents never survive a reload.
                mPermissionMeList = uow.Db.Connection.Table<PermissionMe>().ToList<PermissionMe>();

                mOrganizationUserMeList.Clear();
                mOrganizationUserMeList = uow.Db.Connection.Table<OrganizationUserMe>().ToList<OrganizationUserMe>();
            }
        }

        public void Uninitialize()
        {
            mPermissionMeList.Clear();
            mOrganizationUserMeList.Clear();
        }

        /// <summary>
        /// Returns null when no entry matches or before Initialize has loaded data; the id follows
        /// PermissionMe.CreateId, for example "ctx_5" or just "5".
        /// </summary>
        public PermissionMe FindPermissionMe(string id)
        {
            return mPermissionMeList.Find((p) =>
            {
                return p.Id == id;
            });
        }

        /// <summary>
        /// Matches on both user and organization and returns the first hit, or null when there is
        /// none.
        /// </summary>
        public OrganizationUserMe FindOrganizationUserMe(string userId, string orgId)
        {
            return mOrganizationUserMeList.Find((p) =>
            {
                return p.UserId == userId && p.OrgId == orgId;
            });
        }

        /// <summary>
        /// Other resource ids are ignored, so this listener reacts only to the two ids registered
        /// in MilezoPermissionUtil.
        /// </summary>
        public void OnDataChanged(DataChangedEventArgs e)
        {
            switch (e.ResourceId)
            {
                case "organizations/users/me":
                    HandleMyOrganizationUserDataChanged(e);
                    break;
                case "roles/permissions/me":
                    HandleMyRoleDataChanged(e);
                    break;
            }
        }

        /// <summary>
        /// Each entry's Object is cast to OrganizationUserMe, so an entry of another type throws
        /// InvalidCastException. Create appends without checking for an existing Id. Update removes
        /// every entry with the same Id and then appends the new object, so it also inserts an
        /// entry that was missing. Delete removes all entries with that Id.
        /// </summary>
        private void HandleMyOrganizationUserDataChanged(DataChangedEventArgs e)
        {
            foreach (var data in e.Datas)
            {
                var orgUserMeObj = (OrganizationUserMe)data.Object;
                if (data.ChangeType == ChangesSubType.Create)
                {
                    mOrganizationUserMeList.Add(orgUserMeObj);
                }
                else if (data.ChangeType == ChangesSubType.Update)
                {
                    mOrganizationUserMeList.RemoveAll((p) =>
                    {
                        return p.Id == orgUserMeObj.Id;
                    });

                    mOrganizationUserMeList.Add(orgUserMeObj);
                }
                else if (data.ChangeType == ChangesSubType.Delete)
                {
                    mOrganizationUserMeList.RemoveAll((p) =>
                    {
                        return p.Id == orgUserMeObj.Id;
                    });
                }
            }
        }

        /// <summary>
        /// Applies the same create, update and delete rules as the organization-user handler, here
        /// to PermissionMe entries keyed by their composite Id.
        /// </summary>
        private void HandleMyRoleDataChanged(DataChangedEventArgs e)
        {
            foreach (var data in e.Datas)
            {
                var permissionMeObj = (PermissionMe)data.Object;
                if (data.ChangeType == ChangesSubType.Create)
                {
                    mPermissionMeList.Add(permissionMeObj);
                }
                else if (data.ChangeType == ChangesSubType.Update)
                {
                    mPermissionMeList.RemoveAll((p) =>
                    {
                        return p.Id == permissionMeObj.Id;
                    });

                    mPermissionMeList.Add(permissionMeObj);
                }
                else if (data.ChangeType == ChangesSubType.Delete)
                {
                    mPermissionMeList.RemoveAll((p) =>
                    {
                        return p.Id == permissionMeObj.Id;
                    });
                }
            }
        }

    }
}
