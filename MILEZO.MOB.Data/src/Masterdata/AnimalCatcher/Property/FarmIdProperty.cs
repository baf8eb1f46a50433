/*
 * Binds the animal catcher's FarmId string to the farm property base, which looks up farms through
 * the given manager.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class FarmIdProperty : BaseFarmProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty(Data.Property.ITypeObjectPropModelManager<Farm> manager)
            : base(manager)
        {
            var IAnimalCatcher = new Shared.Plugins.Main.AnimalCatcher.AnimalCatcherObjectInfo();
            // The Metadata created by the base is kept and adjusted. The property is hidden, while
            // Required still follows AnimalCatcherObjectInfo.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = IAnimalCatcher.FarmId.Required;
        }
    }
}
