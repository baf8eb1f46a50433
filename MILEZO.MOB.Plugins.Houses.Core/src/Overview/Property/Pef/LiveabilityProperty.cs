/*
 * Exposes the Liveability of a PefData object as a numeric property with two decimals and no unit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Production.Pef;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef
{
    public class LiveabilityProperty : BaseTypeNumericObjProperty<PefData>
    {
        public static readonly string METADATA_ID = "liveability";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.Liveability;
            }
            set
            {
                Obj.Liveability = value;
            }
        }

        public LiveabilityProperty()
        {
            // No Unit is set, so the value is shown as stored with two decimals and no unit
            // conversion.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = HousesStrings.Houses_Liveability,
                Precision = 2,
                ValueType = DataType.Numeric,
            };
        }
    }
}
