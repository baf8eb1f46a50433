/*
 * Exposes the LiveWeight of a PefData object as a numeric property in kilograms with two decimals,
 * displayed through the base class's converted numeric value.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Production.Pef;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef
{
    public class WeightProperty : BaseTypeNumericObjProperty<PefData>
    {
        public static readonly string METADATA_ID = "weight";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.LiveWeight;
            }
			set
			{
                Obj.LiveWeight = value;
			}
        }

        public WeightProperty()
        {
            // The unit is fixed to kilograms here rather than chosen from the user's unit system,
            // as the settings-driven properties do.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = HousesStrings.Houses_Weight,
                Unit = new Kilogram(),
                Precision = 2,
                ValueType = DataType.Numeric,
            };
        }

        /// <summary>
        /// Display text comes from GetConvertedNumericDisplayValue, so the shown value follows the
        /// kilogram unit and two-decimal precision set above.
        /// </summary>
        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
