/*
 * Column metadata for a cleaning substance. FarmId and Name are built with the flag true, and
 * Description with false and 250 in place of Name's 100.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.CleaningSubstance
{
    #region Based Metadata Class

    public class CleaningSubstanceObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual StringPropMetadata Description { get { return new StringPropMetadata(false, 250); } }


        #endregion

    }
    #endregion
}
