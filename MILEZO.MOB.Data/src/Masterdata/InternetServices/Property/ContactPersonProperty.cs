/*
 * Exposes an internet service's ContactPerson field as a string property whose label is localized.
 * Its required flag and maximum length are read from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Used as both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.ContactPerson;
            set => Obj.ContactPerson = value;
        }
        #endregion Property overrides

        public ContactPersonProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.ContactPerson.Required
            };
            // The lower length bound is fixed at 0, and the upper bound is the contact-person
            // MaxLength from the object info created just above.
            Min = 0;
            Max = internetServiceObjInfo.ContactPerson.MaxLength;
        }
    }
}
