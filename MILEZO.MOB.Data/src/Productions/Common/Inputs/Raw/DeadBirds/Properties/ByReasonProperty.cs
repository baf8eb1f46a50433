/*
 * Exposes a dead-bird record's InputByReason flag as a Boolean property in the daily-input
 * category, shown with localized No and Yes labels. The constructor builds the metadata and the
 * label array once, and BoolDisplay returns that same array on every call.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{

    public static class ByReasonProperty
    {
        public static readonly string METADATA_ID = "byreason";
    }

    public class ByReasonProperty<TObj> : BaseTypeBooleanObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Filled in the constructor with No first and Yes second, and shared by every read of
        /// BoolDisplay.
        /// </summary>
        private string[] mBoolDisplay;

        public override string[] BoolDisplay
        {
            get
            {
                return mBoolDisplay;
            }
        }

        /// <summary>
        /// Passes the nullable flag straight to and from Obj, so null is kept.
        /// </summary>
        protected override bool? InternalValue
        {
            get
            {
                return Obj.InputByReason;
            }
            set
            {
                Obj.InputByReason = value;
            }
        }

        /// <param name="byEmail">For Master data only</param>
        public ByReasonProperty(bool byEmail = true)
        {
            // The category label is formed by inserting the dead-bird name into the daily-input
            // category format string.
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = ByReasonProperty.METADATA_ID,
                Name = ByReasonProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyName_ByReason,
                ValueType = DataType.Boolean
            };

            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
