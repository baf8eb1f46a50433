/*
 * Binds a move-in's supplier selection to its AnimalSupplierId string, reusing the supplier lookup
 * behaviour of BaseAnimalSupplierProperty and only adjusting the metadata that base class creates.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class AnimalSupplierProperty
    {
        public static readonly string METADATA_ID = "birdsupplier";
    }

    public class AnimalSupplierProperty<TObj> : BaseAnimalSupplierProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.AnimalSupplierId;
            }

            set
            {
                Obj.AnimalSupplierId = value;
            }
        }

        /// <summary>
        /// Edits the Metadata created by the base constructor instead of replacing it, so it relies
        /// on base(manager) having filled Metadata; only the category, id, name, display category
        /// and required flag are overridden.
        /// </summary>
        public AnimalSupplierProperty(ITypeObjectPropModelManager<AnimalSupplier> manager, ObjectPropMetadata propMeta)
          : base(manager)
        {
            Metadata.Category = "delivery";
            Metadata.Id = AnimalSupplierProperty.METADATA_ID;
            Metadata.Name = AnimalSupplierProperty.METADATA_ID;
            Metadata.DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery;
            Metadata.Required = propMeta.Required;
        }
    }
}
