/*
 * Exposes a move-in's NumberOfAnimals integer as a whole-number numeric property in the delivery
 * category, converting between int? on the move-in and decimal? for the editor, with Min and Max
 * from the numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class NumberOfAnimalsProperty
    {
        public static readonly string METADATA_ID = "numberofbirds";
    }

    public class NumberOfAnimalsProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override decimal? InternalValue
        {
            get
            {
                // With no object bound the count reads as 0 rather than null; a bound object
                // without a count yields null, and any count is widened to decimal without loss.
                var birds = (object)Obj == null ? 0 : Obj.NumberOfAnimals;

                if (!birds.HasValue)
                    return null;

                return birds.Value;
            }
            set
            {
                IMoveIn obj = (IMoveIn)Obj;
                int? i;
                // Null clears the count; otherwise the explicit cast truncates toward zero (150.7
                // becomes 150) and throws OverflowException for a value outside the int range.
                if (!value.HasValue)
                    i = (int?)null;
                else
                    i = (int?)value.Value;
                obj.NumberOfAnimals = i;
            }
        }

        public NumberOfAnimalsProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = NumberOfAnimalsProperty.METADATA_ID,
                Name = NumberOfAnimalsProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_NumberOfAnimals,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
            };

            Min = new decimal?(propMeta.Min);
            Max = new decimal?(propMeta.Max);
        }
    }
}
