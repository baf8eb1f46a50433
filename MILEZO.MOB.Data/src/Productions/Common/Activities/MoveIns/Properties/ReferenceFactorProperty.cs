/*
 * Exposes a move-in record's ReferenceFactor as a numeric property in the delivery category. It
 * uses a percent unit and is bounded by the Min and Max of the supplied metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class ReferenceFactorProperty
    {
        public static readonly string METADATA_ID = "referencefactor";
    }

    public class ReferenceFactorProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IMoveIn
    {
        /// <summary>
        /// Reads and writes go straight to the object's ReferenceFactor, with no scaling.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return Obj.ReferenceFactor; }
            set { Obj.ReferenceFactor = value; }
        }

        public ReferenceFactorProperty(NumericPropMetadata propMeta)
        {
            // Category is the fixed key "delivery", while DisplayCategory is the localized label.
            // The unit is Percent with Precision 1, so a value such as 12.5 keeps one decimal
            // place.
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = ReferenceFactorProperty.METADATA_ID,
                Name = ReferenceFactorProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_ReferenceFactor,
                ValueType = DataType.NumericV2,
                Unit = new Percent(),
                Precision = 1,
                Required = propMeta.Required,
            };
            // The bounds are taken directly from propMeta, with no adjustment for the percent
            // unit.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
