/*
 * Binds an oil's FarmId through the farm-aware base property, which takes the farm manager. The
 * Metadata the base built is edited, not replaced.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Oil;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class FarmIdProperty : BaseFarmProperty<Oil>
    {
        public static readonly string METADATA_ID = "farmid";
        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var info = new OilObjectInfo();
            // Only these four fields change; any other metadata the base set stays.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = info.FarmId.Required;
        }
    }
}
