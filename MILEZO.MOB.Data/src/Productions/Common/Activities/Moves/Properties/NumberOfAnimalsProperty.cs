/*
 * Exposes a move's animal count as a whole-number numeric property stored under the id
 * "numberofbirds", with bounds taken from the numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class NumberOfAnimalsProperty
    {
        public static readonly string METADATA_ID = "numberofbirds";
    }
    public class NumberOfAnimalsProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IMove
    {
        protected override decimal? InternalValue
        {
            // When no move is bound, the getter yields 0 rather than null.
            get { return (Obj == null ? 0 : Obj.NumberOfAnimals); }
            // The decimal-to-int cast drops any fraction toward zero, so 12.7 is stored as 12, and
            // a value beyond the int range throws OverflowException; null stays null.
            set { Obj.NumberOfAnimals = (int?)value; }
        }

        public NumberOfAnimalsProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = NumberOfAnimalsProperty.METADATA_ID,
                Name = NumberOfAnimalsProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MovePropertyName_NumberOfBirds,
                Required = propMeta.Required,
                ValueType = DataType.NumericV2,
                Precision = 0
            };

            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
