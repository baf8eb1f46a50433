/*
 * Column metadata for a farm sample request. OrganizationId, ProductionType and TimezoneId are all
 * built with the flag true, each as a fresh object per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.FarmSampleRequest
{
    #region Based Metadata Class

    public class FarmSampleRequestObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata OrganizationId { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata ProductionType { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata TimezoneId { get { return new ObjectPropMetadata(true); } }


        #endregion

    }
    #endregion
}
