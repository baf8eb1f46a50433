/*
 * Exposes a move-out's NumberOfAnimals integer as a whole-number numeric property, converting
 * between int? on the move-out and decimal? for the editor, with Min and Max from the numeric
 * metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class NumberOfAnimalsProperty
    {
        public static readonly string METADATA_ID = "numberofbirds";
    }

    public class NumberOfAnimalsProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override decimal? InternalValue
        {
            get
            {
                // A null count reads as null; any count is widened to decimal without loss, and
                // this getter reads Obj directly, so an object must be bound.
                if (!Obj.NumberOfAnimals.HasValue)
                    return null;

                return Obj.NumberOfAnimals.Value;
            }
            set
            {
                IMoveOut obj = (IMoveOut)Obj;
                int? i;
                // Null clears the count; otherwise the decimal is cast to int, which truncates
                // toward zero (99.9 becomes 99) and throws OverflowException outside the int
                // range.
                if (!value.HasValue)
                    i = ((int?)null);
                else
                    i = new int?((int)value.Value);
                obj.NumberOfAnimals = i;
            }
        }

        public NumberOfAnimalsProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = NumberOfAnimalsProperty.METADATA_ID,
                Name = NumberOfAnimalsProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_NumberOfBirds,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
            };

            Min = new decimal?(propMeta.Min);
            Max = new decimal?(propMeta.Max);
        }
    }
}
