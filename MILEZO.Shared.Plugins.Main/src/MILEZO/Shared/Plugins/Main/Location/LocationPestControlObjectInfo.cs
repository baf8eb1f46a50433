/*
 * Column metadata for a pest control entry on a location. LocationId, ActivityTick and PesticideId
 * pass the flag true, and the other five pass false. LocationPestControlObjectInfoV1 overrides
 * PesticideId to false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    #region Based Metadata Class

    public class LocationPestControlObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata LocationId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Description { get { return new StringPropMetadata(false, 250); } }

        public virtual TickPropMetadata ActivityTick { get { return new TickPropMetadata(true); } }

        /// <summary>
        /// Dosage passes 0.00001m and 1, and the m suffix makes the first value a decimal literal.
        /// </summary>
        public virtual NumericPropMetadata Dosage { get { return new NumericPropMetadata(false, 0.00001m, 1); } }

        public virtual StringPropMetadata Method { get { return new StringPropMetadata(false, 250); } }

        public virtual ObjectPropMetadata PesticideId { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata ServiceProviderId { get { return new ObjectPropMetadata(false); } }

        /// <summary>
        /// ServiceNo passes 20, the smallest number among the string columns here.
        /// </summary>
        public virtual StringPropMetadata ServiceNo { get { return new StringPropMetadata(false, 20); } }

        #endregion

    }
    #endregion
}
