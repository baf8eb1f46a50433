/*
 * Presents a feed delivery's new fill level as a fraction of its silo's capacity, read-only and
 * shown with the Percent unit. The value is not stored: reads divide FillLevel.Amount by the
 * capacity of the silo found in Silos under the delivery's silo id, and writes multiply the
 * fraction back into FillLevel.Amount. Negative values display as blank text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property
{
    public class NewFillPercentageProperty : BaseTypeNumericObjProperty<FeedDeliveryData>
    {
        public static readonly string METADATA_ID = "newfillpercentage";


        /// <summary>
        /// Returns 0 unless both the amount and the capacity are positive; for example, an amount
        /// of 2500 with a capacity of 10000 gives 0.25. A null silo id makes ContainsKey throw, and
        /// the catch turns that exception, like any other here, into 0.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                try
                {
                    var siloId = Obj.FeedDelivery.SiloId;
                    if(Obj.Silos.ContainsKey(siloId))
                    {
                        var siloCapacity = Obj.Silos[siloId].Capacity;

                        var amount = Obj.FillLevel.Amount;
                        if (amount.HasValue && amount > 0 &&
                            siloCapacity.HasValue && siloCapacity > 0)
                        {
                            return amount/siloCapacity;
                        }
                    }

                    return 0;
                }
                catch(Exception)
                {
                    return 0;
                }
            }
            set
            {
                // A null SiloId is checked first because ContainsKey throws on a null key.
                var siloId = Obj.FeedDelivery.SiloId;
                if(siloId != null && Obj.Silos.ContainsKey(siloId))
                {
                    var siloCapacity = Obj.Silos[siloId].Capacity;
                    if (siloCapacity.HasValue)
                    {
                        // Converts the fraction back to an amount, so 0.4 with a capacity of 10000
                        // stores 4000. A null value clears the amount, and a silo with no capacity
                        // leaves the amount untouched.
                        Obj.FillLevel.Amount = value.HasValue ? value*siloCapacity.Value : default(decimal?);
                    }
                }
            }
        }

        public NewFillPercentageProperty()
        {
            var maxValue = decimal.Parse("9999999000");
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_NewFillPercentage,

                Precision = 2,

                Unit = new Percent(),

                ValueType = DataType.NumericV2,

                // read-only
                ReadOnly = true
            };

            ConvertedMin = 0;
            ConvertedMax = maxValue;
        }

        public override string GetDisplay()
        {
            if(SafeNumericValue < 0)
            {
                return string.Empty;
            }

            return base.GetDisplay();
        }

        public override string GetConvertedNumericDisplayValue()
        {
            if (SafeNumericValue < 0)
            {
                return string.Empty;
            }

            return base.GetConvertedNumericDisplayValue();
        }
    }
}
