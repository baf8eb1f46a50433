/*
 * Exposes the feed record's bird count as a hidden numeric property with no decimals; reading
 * widens the integer to decimal and writing narrows it back.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties
{
    public static class TotalAnimalProperty
    {
        public static readonly string METADATA_ID = "totalanimal";
    }

    public class TotalAnimalProperty<TObj> : BaseTypeNumericObjProperty<FeedConsumptionData<TObj>>
        where TObj : IFeedConsumption
    {
        protected override decimal? InternalValue
        {
            get
            {
                return Convert.ToDecimal(this.Obj.TotalAnimal);
            }
            set
            {
                // Convert.ToInt32 turns a null value into 0 and rounds fractions to the nearest
                // even integer.
                this.Obj.TotalAnimal = Convert.ToInt32(value);
            }
        }

        public TotalAnimalProperty()
        {
            // The display name is empty and Visible is false, so the count belongs to the data but
            // does not show as its own field. The per-bird properties divide by this same count
            // and treat zero or below as no value.
            Metadata = new ObjMetadata()
            {
                Id = TotalAnimalProperty.METADATA_ID,
                Name = TotalAnimalProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Precision = 0,
                Visible = false
            };
        }
    }
}
