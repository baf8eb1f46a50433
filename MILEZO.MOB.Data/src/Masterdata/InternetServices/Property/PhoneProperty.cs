/*
 * Exposes an internet service's Phone field as a string property with a localized label. Its
 * required flag and maximum length are read from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Set as both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "phone";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Phone;
            set => Obj.Phone = value;
        }
        #endregion Property overrides

        public PhoneProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Phone,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Phone.Required
            };
            Min = 0;
            // The lower length bound stays 0, and the upper bound is the phone MaxLength from the
            // same object info that gave the required flag.
            Max = internetServiceObjInfo.Phone.MaxLength;
        }
    }
}
