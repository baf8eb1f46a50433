/*
 * Edits the City field of an animal catcher as a string property. Its required flag and maximum
 * length come from AnimalCatcherObjectInfo, so those limits follow that shared definition rather
 * than constants in this class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class CityProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "city";

        /// <summary>
        /// Reads and writes Obj.City directly, so Obj must be set before Value is used.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.City; }
            set { Obj.City = value; }
        }

        public CityProperty()
        {
            var IAnimalCatcher = new Shared.Plugins.Main.AnimalCatcher.AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_City,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.City.Required
            };

            // The minimum length is 0. Whether an empty city is accepted therefore rests on the
            // Required flag.
            base.Min = 0;
            Max = IAnimalCatcher.City.MaxLength;
        }
    }
}
