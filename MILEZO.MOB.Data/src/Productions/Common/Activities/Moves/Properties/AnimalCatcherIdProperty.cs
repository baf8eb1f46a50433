/*
 * Links a move's animal catcher to a master-data lookup. The generic class stores the chosen
 * catcher id in the move's SupportingServiceId, and BaseAnimalCatcherProperty, built on the given
 * manager, supplies the rest.
 */
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class AnimalCatcherIdProperty
    {
        public static readonly string METADATA_ID = "animalcatcherid";
    }

    public class AnimalCatcherIdProperty<TObj> : BaseAnimalCatcherProperty<TObj>
        where TObj : class, IMove
    {
        protected override string InternalValue
        {
            get { return Obj.SupportingServiceId; }
            set { Obj.SupportingServiceId = value; }
        }

        public AnimalCatcherIdProperty(ITypeObjectPropModelManager<AnimalCatcher> manager, ObjectPropMetadata propMeta) :
            base(manager)
        {
            // Metadata already exists once the base constructor has run, so only the id, name,
            // display name and required flag are overwritten here; other fields keep the values
            // the base gave them.
            Metadata.Id = AnimalCatcherIdProperty.METADATA_ID;
            Metadata.Name = AnimalCatcherIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.MovePropertyName_AnimalCatcher;
            Metadata.Required = propMeta.Required;
        }
    }
}
