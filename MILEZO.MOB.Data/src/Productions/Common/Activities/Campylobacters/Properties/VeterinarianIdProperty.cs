/*
 * Binds a campylobacter record's VeterinarianId to the shared veterinarian property, which is
 * built with the given veterinarian model manager.
 */
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties
{
    public static class VeterinarianIdProperty
    {
        public static readonly string METADATA_ID = "veterinarianid";
    }

    public class VeterinarianIdProperty<TObj> : BaseVeterinarianProperty<TObj>
        where TObj : class, ICampylobacter
    {
        protected override string InternalValue
        {
            get { return Obj.VeterinarianId; }
            set { Obj.VeterinarianId = value; }
        }

        /// <summary>
        /// Unlike its sibling properties, this constructor does not replace Metadata. It edits the
        /// instance the base already holds.
        /// </summary>
        public VeterinarianIdProperty(
            ITypeObjectPropModelManager<Veterinarian> manager,
            ObjectPropMetadata propMeta
        ) : base(manager)
        {
            // This relies on the base constructor, which runs first, having set Metadata. Only id,
            // name and requiredness are overwritten; everything else the base set is kept.
            Metadata.Id = VeterinarianIdProperty.METADATA_ID;
            Metadata.Name = VeterinarianIdProperty.METADATA_ID;
            Metadata.Required = propMeta.Required;
        }
    }

}
