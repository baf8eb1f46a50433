/*
 * Pesticide picker backed by the PesticideId field, with metadata set up by the base pesticide
 * property.
 */
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    /// <summary>
    /// Pesticide picker for a pest control entry.
    /// </summary>
    public class PesticideIdProperty : BasePesticideProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "pesticideid";

        protected override string InternalValue
        {
            get => Obj.PesticideId;
            set => Obj.PesticideId = value;
        }

        /// <summary>
        /// Accepts any pesticide model manager that implements this interface; the pest control
        /// manager passes its PesticideManager. Only the id, name and required flag of the
        /// base-built metadata are changed.
        /// </summary>
        public PesticideIdProperty(ITypeObjectPropModelManager<Pesticide> manager) 
            : base(manager)
        {
            var info = new LocationPestControlObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.PesticideId.Required;
        }
    }
}
