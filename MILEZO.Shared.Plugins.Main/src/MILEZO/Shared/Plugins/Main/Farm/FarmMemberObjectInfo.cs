/*
 * Column metadata for a farm member record with three object columns, FarmId, OrgUserId and
 * RoleId. Each is built with the flag true and created anew on every read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm
{
    #region Based Metadata Class

    public class FarmMemberObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata OrgUserId { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata RoleId { get { return new ObjectPropMetadata(true); } }


        #endregion

    }
    #endregion
}
