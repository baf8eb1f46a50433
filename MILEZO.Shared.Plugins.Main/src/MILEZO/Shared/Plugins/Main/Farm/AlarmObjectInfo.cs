/*
 * Column metadata for a farm alarm: FarmId and ActivityTick carry the flag true, and Description
 * carries false with 250. VisitObjectInfo, HardwareIssueObjectInfo and PowerFailureObjectInfo
 * declare the same three columns.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm
{
    #region Based Metadata Class

    public class AlarmObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Description { get { return new StringPropMetadata(false, 250); } }

        public virtual TickPropMetadata ActivityTick { get { return new TickPropMetadata(true); } }


        #endregion
    }
    #endregion
}
