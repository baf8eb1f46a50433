/*
 * Column metadata for a farm power failure, with the same three columns, flags and numbers as
 * AlarmObjectInfo: FarmId, Description with 250, and ActivityTick.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm
{
    #region Based Metadata Class

    public class PowerFailureObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Description { get { return new StringPropMetadata(false, 250); } }

        public virtual TickPropMetadata ActivityTick { get { return new TickPropMetadata(true); } }

        #endregion
    }
    #endregion
}
