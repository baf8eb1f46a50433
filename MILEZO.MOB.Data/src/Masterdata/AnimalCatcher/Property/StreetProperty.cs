/*
 * Edits the Street field of an animal catcher as a string property. The required flag and maximum
 * length come from the Street entry of AnimalCatcherObjectInfo rather than from constants.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "street";

        /// <summary>
        /// Goes directly to Obj.Street, so Obj must be bound before Value is used.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.Street; }
            set { Obj.Street = value; }
        }

        public StreetProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_Street,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Street.Required
            };

            // The minimum of 0 means an empty street fails only when Required is set.
            base.Min = 0;
            Max = IAnimalCatcher.Street.MaxLength;
        }
    }
}
