/*
 * Exposes a move-in's MoveInAge integer as a whole-number numeric property in the delivery
 * category, converting between int? on the move-in and decimal? for the editor, with Min and Max
 * taken from the numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class MoveInAgeProperty
    {
        public static readonly string METADATA_ID = "moveinage";
    }

    public class MoveInAgeProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override decimal? InternalValue
        {
            get
            {
                // With no object bound the age reads as 0 rather than null; a bound object without
                // an age yields null.
                var moveIn = (object)Obj == null ? 0 : Obj.MoveInAge;

                if (!moveIn.HasValue)
                    return null;

                return moveIn.Value;
            }
            set
            {
                IMoveIn obj = (IMoveIn)Obj;
                int? i;
                // Null clears the age; otherwise the decimal is cast to int, which truncates
                // toward zero (12.9 becomes 12) and throws OverflowException outside the int
                // range.
                if (!value.HasValue)
                    i = ((int?)null);
                else
                    i = new int?((int)value.Value);
                obj.MoveInAge = i;
            }
        }
        public MoveInAgeProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = MoveInAgeProperty.METADATA_ID,
                Name = MoveInAgeProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_MoveInAge,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
            };

            Min = new decimal?(propMeta.Min);
            Max = new decimal?(propMeta.Max);
        }
    }
}
