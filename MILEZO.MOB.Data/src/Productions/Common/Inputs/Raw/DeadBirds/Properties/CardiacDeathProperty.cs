/*
 * Exposes the DeathReason_CardiacDeath count of a dead-bird record as a hidden numeric property in
 * the "deadreason" category, which it shares with the crushed and dead properties rather than the
 * selected-reason group. Both constructors call Init for the metadata, and the one taking numeric
 * metadata also makes the value optional and takes its Min and Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CardiacDeathProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.CARDIACDEATH_METADATA_ID;
    }

    public class CardiacDeathProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Gets and sets Obj.DeathReason_CardiacDeath unchanged, null included.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_CardiacDeath;
            }
            set
            {
                Obj.DeathReason_CardiacDeath = value;
            }
        }

        public CardiacDeathProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public CardiacDeathProperty(NumericPropMetadata propMeta)
        {
            // Called first because it assigns a new Metadata object that would otherwise overwrite
            // the Required flag.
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
                Id = CardiacDeathProperty.METADATA_ID,
                Name = CardiacDeathProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathCardiacDeath,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
