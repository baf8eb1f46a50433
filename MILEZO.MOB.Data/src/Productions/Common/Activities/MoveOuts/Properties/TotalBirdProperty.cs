/*
 * Shows a move-out's TotalBird count as a visible, read-only whole-number property that is built
 * without any metadata argument.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class TotalBirdProperty
    {
        public static readonly string METADATA_ID = "totalbird";
    }

    public class TotalBirdProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override decimal? InternalValue
        {
            get
            {
                // The stored integer is widened to decimal? for the numeric base class.
                return ((decimal?)Obj.TotalBird);
            }
            set
            {
                // Expects a value: value.Value on null throws InvalidOperationException, and a
                // decimal is truncated toward zero when cast to int.
                Obj.TotalBird = (int)value.Value;
            }
        }

        public TotalBirdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = TotalBirdProperty.METADATA_ID,
                Name = TotalBirdProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_TotalBirds,
                ValueType = DataType.Numeric,
                Precision = 0,
                Visible = true,
                ReadOnly = true
            };
        }
    }
}
