/*
 * Shows a medicament's waiting time as a whole number of days. The model's nullable int is exposed
 * as the decimal used by the numeric base, with limits taken from the shared medicament info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class WaitingTimeProperty : BaseTypeNumericObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "waitingtime";
        /// <summary>
        /// Converting to int truncates toward zero, so 4.9 becomes 4. A value beyond int range
        /// throws OverflowException, and null passes through.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return (decimal?)Obj.WaitingTime; }
            set { Obj.WaitingTime = (int?)value; }
        }

        public WaitingTimeProperty()
        {
            var info = new MedicamentObjectInfo();
            // Whole days: the unit is Day and precision is 0.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_WaitingTime,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Precision = 0,
                Required = info.WaitingTime.Required
            };

            // Min and Max follow the shared WaitingTime definition.
            Min = info.WaitingTime.Min;
            Max = info.WaitingTime.Max;
        }
    }
}
