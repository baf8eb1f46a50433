/*
 * Exposes the ProductionEfficiencyFactor of a PefData object as a numeric property labelled with
 * Houses_WeekPef and shown with no decimals.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Production.Pef;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef
{
    public class PefRatioProperty : BaseTypeNumericObjProperty<PefData>
    {
        public static readonly string METADATA_ID = "pefratio";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.ProductionEfficiencyFactor;
            }
            set
            {
                Obj.ProductionEfficiencyFactor = value;
            }
        }

        public PefRatioProperty()
        {
            // Precision 0 rounds the factor for display to a whole number, and no Unit is set.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = HousesStrings.Houses_WeekPef,
                Precision = 0,
                ValueType = DataType.Numeric,
            };
        }
    }
}
