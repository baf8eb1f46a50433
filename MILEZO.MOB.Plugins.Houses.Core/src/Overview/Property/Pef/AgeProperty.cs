/*
 * Exposes the BirdAge of a PefData object as a numeric property with no decimals, displayed
 * through the base class's converted numeric value.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Production.Pef;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef
{
    public class AgeProperty : BaseTypeNumericObjProperty<PefData>
    {
        public static readonly string METADATA_ID = "moveoutage";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.BirdAge;
            }
            set
            {
                // The cast to int? truncates toward zero, so 35.9 is stored as 35, and null stays
                // null.
                Obj.BirdAge = (int?)value;
            }
        }

        public AgeProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = HousesStrings.Houses_Age,
                Precision = 0,
                ValueType = DataType.Numeric,
            };
        }

        /// <summary>
        /// Display text comes from GetConvertedNumericDisplayValue in the base class rather than
        /// from the base GetDisplay.
        /// </summary>
        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
