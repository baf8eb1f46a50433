/*
 * Exposes a dead-bird record's DeathReason_GeneralDeath count as a visible, editable numeric
 * property in the daily-input category, labelled with the sum-of-dead text.
 * CalculatedTotalProperty checks this value first when it builds the total.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class GeneralDeathProperty
    {
        public static readonly string METADATA_ID = "generaldeadth";
    }

    public class GeneralDeathProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Reads and writes pass straight through to Obj. If this value and GeneralSelected are
        /// both null, the total falls back to the sum counts.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_GeneralDeath;
            }
            set
            {
                Obj.DeathReason_GeneralDeath = value;
            }
        }

        public GeneralDeathProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public GeneralDeathProperty(NumericPropMetadata propMeta)
        {
            // Init assigns Metadata, so Required, Min and Max must be set after it.
            Init();
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = GeneralDeathProperty.METADATA_ID,
                Name = GeneralDeathProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_SumOfDead,
                ValueType = DataType.NumericV2,
                Visible = true,
            };
        }
    }
}
