/*
 * Exposes an internet service's PostalCode field as a string property with a localized label.
 * InternetServiceObjectInfo supplies its required flag and maximum length.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Doubles as the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = "postalcode";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.PostalCode;
            set => Obj.PostalCode = value;
        }
        #endregion Property overrides

        public PostalCodeProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_PostalCode,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.PostalCode.Required
            };
            Min = 0;
            // The length bounds are 0 and the postal-code MaxLength, so raising that limit in the
            // object info raises it here as well.
            Max = internetServiceObjInfo.PostalCode.MaxLength;
        }
    }
}
