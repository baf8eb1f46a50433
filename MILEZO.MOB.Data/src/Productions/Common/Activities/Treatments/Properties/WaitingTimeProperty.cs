/*
 * Exposes a treatment's waiting time as a whole number of days, with bounds from the numeric
 * metadata and the value stored in WaitingTime.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class WaitingTimeProperty
    {
        public static readonly string METADATA_ID = "waitingtime";
    }

    public class WaitingTimeProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override decimal? InternalValue
        {
            get { return Obj.WaitingTime; }
            // The cast to int drops any fraction, so 7.5 days is stored as 7, and a value beyond
            // the int range throws OverflowException; null stays null.
            set { Obj.WaitingTime = (int?)value; }
        }

        public WaitingTimeProperty(NumericPropMetadata propMeta)
        {
            // Together, Unit Day and Precision 0 show the value as whole days.
            Metadata = new ObjMetadata
            {
                Id = WaitingTimeProperty.METADATA_ID,
                Name = WaitingTimeProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_WaitingTime,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Required = propMeta.Required,
                Precision = 0
            };

            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
