/*
 * Maps a vaccination's waiting time in whole days to a numeric property with a day unit and
 * precision 0. Its required flag and range come from the settings metadata.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class WaitingTimeProperty
    {
        public static readonly string METADATA_ID = "waitingtime";
    }

    public class WaitingTimeProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override decimal? InternalValue
        {
            get { return Obj.WaitingTime; }
            // Casting decimal? to int? truncates toward zero: an entry of 14.9 is stored as 14,
            // null is kept, and anything outside int range throws OverflowException.
            set { Obj.WaitingTime = (int?)value; }
        }

        public WaitingTimeProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = WaitingTimeProperty.METADATA_ID,
                Name = WaitingTimeProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_WaitingTime,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Required = propMeta.Required,
                Precision = 0
            };

            // Unlike the dead-bird reason counts, Required here follows propMeta rather than being
            // forced off.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
