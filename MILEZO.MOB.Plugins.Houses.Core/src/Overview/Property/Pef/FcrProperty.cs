/*
 * Exposes the FeedConRatio of a PefData object as a numeric property with two decimals and no
 * unit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Production.Pef;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef
{
    public class FcrProperty : BaseTypeNumericObjProperty<PefData>
    {
        public static readonly string METADATA_ID = "feedconsumptionratio";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.FeedConRatio;
            }
            set
            {
                Obj.FeedConRatio = value;
            }
        }

        public FcrProperty()
        {
            // Precision 2 keeps two decimal places for the ratio, and no Unit is set because the
            // value is a ratio.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = HousesStrings.Houses_TotalFcr,
                Precision = 2,
                ValueType = DataType.Numeric,
            };
        }
    }
}
