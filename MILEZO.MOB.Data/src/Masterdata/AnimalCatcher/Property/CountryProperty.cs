/*
 * Binds the animal catcher's Country string to the shared country property base, which receives
 * the country manager and builds the initial metadata.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class CountryProperty : Countries.BaseCountryProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get { return Obj.Country; }
            set { Obj.Country = value; }
        }

        /// <summary>
        /// Only Id, Name and Required are changed on the Metadata the base constructor created. The
        /// display name and value type therefore stay as the base set them, and Required follows
        /// AnimalCatcherObjectInfo.
        /// </summary>
        public CountryProperty(Data.Property.ITypeObjectPropModelManager<Countries.Country> manager)
            : base(manager)
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = IAnimalCatcher.Country.Required;
        }
    }
}
