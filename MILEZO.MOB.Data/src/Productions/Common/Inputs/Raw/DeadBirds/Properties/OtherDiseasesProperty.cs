/*
 * Holds only the metadata id for this dead reason, taken from the shared dead-reason id constants.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class OtherDiseasesProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.OTHERDISEASES_METADATA_ID;
    }
}
