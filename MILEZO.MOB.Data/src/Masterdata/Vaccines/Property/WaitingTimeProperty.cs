/*
 * Whole-number descriptor for a vaccine's waiting time in days. Its bounds and its required flag
 * come from the shared VaccineObjectInfo, and Precision 0 with the Day unit makes editors treat it
 * as a count of days.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class WaitingTimeProperty : BaseTypeNumericObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "waitingtime";

        /// <summary>
        /// The numeric base works in decimal while the model keeps an int, so values are converted
        /// in both directions.
        /// </summary>
        protected override decimal? InternalValue
        {
            get => Obj.WaitingTime;
            // The cast drops any fraction toward zero; for example 3.9 becomes 3, and null stays
            // null.
            set => Obj.WaitingTime = (int?)value;
        }

        public WaitingTimeProperty()
        {
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_WaitingTime,

                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Precision = 0,
                Required = objInfo.WaitingTime.Required
            };
            // The bounds come from the shared definition; the property holds Min and Max for the
            // base to use.
            Min = objInfo.WaitingTime.Min;
            Max = objInfo.WaitingTime.Max;
        }
    }
}
