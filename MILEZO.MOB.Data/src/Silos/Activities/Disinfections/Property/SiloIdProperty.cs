/*
 * Links a silo disinfection to a silo record. The base silo property builds the metadata, and this
 * class only replaces its id, name and required flag and maps the value onto SiloId.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Silos.Activities.Disinfections.Property;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "siloid";

        #region Constructors
        public SiloIdProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            // The metadata is edited rather than replaced, so it relies on the base constructor
            // having created it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.SiloId.Required;
        }

        #endregion Constructors

        #region Inherited Methods
        protected override string InternalValue
        {
            get => Obj.SiloId;
            set => Obj.SiloId = value;
        }
        #endregion Inherited Methods
    }
}
