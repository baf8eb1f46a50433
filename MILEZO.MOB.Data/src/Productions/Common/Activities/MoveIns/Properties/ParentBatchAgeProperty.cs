/*
 * Exposes a move-in's ParentAge integer, the age of the parent batch, as a whole-number numeric
 * property in the delivery category, converting between int? on the move-in and decimal? for the
 * editor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class ParentBatchAgeProperty
    {
        public static readonly string METADATA_ID = "parentbatchage";
    }

    public class ParentBatchAgeProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override decimal? InternalValue
        {
            get
            {
                // With no object bound the age reads as 0 rather than null; a bound object whose
                // ParentAge is null yields null.
                var parentAge = (object)Obj == null ? 0 : Obj.ParentAge;

                if (!parentAge.HasValue)
                    return null;

                return parentAge.Value;
            }
            set
            {
                IMoveIn obj = (IMoveIn)Obj;
                int? i;
                // Null clears the age; otherwise the decimal is cast to int, which truncates
                // toward zero (30.5 becomes 30) and throws OverflowException outside the int
                // range.
                if (!value.HasValue)
                    i = ((int?)null);
                else
                    i = new int?((int)value.Value);
                obj.ParentAge = i;
            }
        }
        public ParentBatchAgeProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = ParentBatchAgeProperty.METADATA_ID,
                Name = ParentBatchAgeProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalBatchAge,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
            };

            // Min and Max are copied from the metadata and sit alongside Precision 0, matching the
            // integer the move-in stores.
            Min = new decimal?(propMeta.Min);
            Max = new decimal?(propMeta.Max);
        }
    }
}
