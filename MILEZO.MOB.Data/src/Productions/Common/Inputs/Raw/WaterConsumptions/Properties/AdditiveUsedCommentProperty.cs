/*
 * Holds only the shared id string for the additive comment property of water-consumption records.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class AdditiveUsedCommentProperty
    {
        #region Constants
        public static readonly string METADATA_ID = "additivecomment";
        #endregion
    }
}
