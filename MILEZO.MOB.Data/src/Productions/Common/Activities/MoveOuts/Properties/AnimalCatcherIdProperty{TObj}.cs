/*
 * Binds a move-out's AnimalCatcherId string to a catcher choice through BaseAnimalCatcherProperty,
 * renaming and relabelling the metadata the base class already created.
 */
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public class AnimalCatcherIdProperty<TObj> : BaseAnimalCatcherProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.AnimalCatcherId;
            }

            set
            {
                Obj.AnimalCatcherId = value;
            }
        }

        /// <summary>
        /// Takes id and name from AnimalCatcherIdProperty.METADATA_ID and only the required flag
        /// from propMeta; the category stays as the base constructor set it.
        /// </summary>
        public AnimalCatcherIdProperty(ITypeObjectPropModelManager<AnimalCatcher> manager, ObjectPropMetadata propMeta)
          : base(manager)
        {
            Metadata.Id = AnimalCatcherIdProperty.METADATA_ID;
            Metadata.Name = AnimalCatcherIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_AnimalCatcher;
            Metadata.Required = propMeta.Required;
        }
    }
}
