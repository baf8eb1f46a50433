/*
 * Exposes a dead-bird record's DeathReason_GeneralSelected count as a visible, editable numeric
 * property in the daily-input category, labelled with the sum-of-selected text.
 * CalculatedTotalProperty uses this value together with GeneralDeath, treating a null here as 0
 * whenever GeneralDeath is set.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class GeneralSelectedProperty
    {
        public static readonly string METADATA_ID = "generalselected";
    }

    public class GeneralSelectedProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Values go to and from Obj unchanged. A null here, together with a null GeneralDeath,
        /// sends the total to the sum-count branch.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_GeneralSelected;
            }
            set
            {
                Obj.DeathReason_GeneralSelected = value;
            }
        }

        public GeneralSelectedProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public GeneralSelectedProperty(NumericPropMetadata propMeta)
        {
            // Must run before Required, Min and Max are set, since it replaces Metadata.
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
                Id = GeneralSelectedProperty.METADATA_ID,
                Name = GeneralSelectedProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_SumOfSelected,
                ValueType = DataType.NumericV2,
                Visible = true,
            };
        }
    }
}
