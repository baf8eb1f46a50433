/*
 * Edits the ContactPerson field of an animal catcher as a string property labelled with the
 * contact person resource string. Whether it is required and how long it may be both come from the
 * ContactPerson entry of AnimalCatcherObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "contactperson";

        /// <summary>
        /// Obj must be bound before this is read or written.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.ContactPerson; }
            set { Obj.ContactPerson = value; }
        }

        public ContactPersonProperty()
        {
            var IAnimalCatcher = new Shared.Plugins.Main.AnimalCatcher.AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_ContactPerson,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.ContactPerson.Required
            };

            // Length is bounded from 0 up to the shared maximum. An empty value then passes or
            // fails on Required alone.
            base.Min = 0;
            Max = IAnimalCatcher.ContactPerson.MaxLength;
        }
    }
}
