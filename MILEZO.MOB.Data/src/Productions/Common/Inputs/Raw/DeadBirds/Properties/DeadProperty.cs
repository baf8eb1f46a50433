/*
 * Exposes the DeathReason_Dead count of a dead-bird record as a hidden numeric property in the
 * "deadreason" category, reading and writing the wrapped object directly. Both constructors build
 * the metadata through Init, and the one taking numeric metadata then makes the value optional and
 * applies the given Min and Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class DeadProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.DEAD_METADATA_ID;
    }

    public class DeadProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// The count moves between Obj and callers unchanged, including null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Dead;
            }
            set
            {
                Obj.DeathReason_Dead = value;
            }
        }

        public DeadProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public DeadProperty(NumericPropMetadata propMeta)
        {
            // Init assigns a new Metadata object, so Required is set after it or it would be lost.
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
                Id = DeadProperty.METADATA_ID,
                Name = DeadProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathDead,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
