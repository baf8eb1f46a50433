/*
 * Links a silo to an optional component through a hidden component reference property.
 */
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class SiloComponentProperty : BaseComponentProperty<Silo>
    {
        protected override string InternalValue
        {
            get => Obj.ComponentId;
            set => Obj.ComponentId = value;
        }

        public static readonly string METADATA_ID = "component";

        public SiloComponentProperty(ITypeObjectPropModelManager<Component> manager) : base(manager)
        {
            // These fields change the Metadata that the base constructor provides. Required is
            // fixed to false here rather than read from the shared description.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = false;
            Metadata.Visible = false;
        }
    }
}
