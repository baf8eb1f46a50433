/*
 * Binds a medicament's FarmId through the farm-aware base property, which receives the farm
 * manager. Unlike the other medicament properties, it changes the Metadata the base built rather
 * than replacing it.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Medicament;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class FarmIdProperty : BaseFarmProperty<Medicament>
    {
        /// <summary>
        /// The new modifier hides a METADATA_ID declared on the base; code reading the base's field
        /// still gets the base value.
        /// </summary>
        public static new readonly string METADATA_ID = "farmid";
        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var info = new MedicamentObjectInfo();
            // Only Id, Name, visibility and the required flag are changed, so everything else the
            // base set stays.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = info.FarmId.Required;
        }
    }
}
