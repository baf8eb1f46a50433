/*
 * Base for properties whose value refers to an animal catcher record. It is tied to the
 * "masterdata/animalcatchers" resource, typed as an object value, and shown by the catcher's name.
 */
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public abstract class BaseAnimalCatcherProperty<TObj> : Data.Property.BaseTypeObjectObjProperty<TObj, AnimalCatcher> where TObj : class
    {
        public override string ResourceId => "masterdata/animalcatchers";

        protected BaseAnimalCatcherProperty(Data.Property.ITypeObjectPropModelManager<AnimalCatcher> manager) 
            : base(manager)
        {
            Metadata = new Data.Property.ObjMetadata
            {
                DisplayName = Resources.MasterDataPropertyStrings.AnimalCatcherPropertyName,
                ValueType = global::MILEZO.MOB.Data.Property.DataType.Object
            };
        }

        /// <summary>
        /// A null catcher is shown as "-".
        /// </summary>
        protected override string GetString(AnimalCatcher obj)
        {
            return obj != null ? obj.Name : "-";
        }
    }
}
