/*
 * Exposes the DeathReason_Crushed count of a dead-bird record as a hidden numeric property in the
 * "deadreason" category, passing every read and write straight to the wrapped object. Init creates
 * the metadata for both constructors, and the property-list constructor then forces Required to
 * false and copies Min and Max from its numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CrushedProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.CRUSHED_METADATA_ID;
    }

    public class CrushedProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// No range check or conversion happens here, and null is stored and returned as is.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Crushed;
            }
            set
            {
                Obj.DeathReason_Crushed = value;
            }
        }

        public CrushedProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public CrushedProperty(NumericPropMetadata propMeta)
        {
            // Must come before the following assignments, because Init swaps in a fresh Metadata
            // object.
            Init();
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = CrushedProperty.METADATA_ID,
                Name = CrushedProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathCrushed,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
