/*
 * Exposes an internet service's Name field as a string property with a localized label. Its
 * required flag and length limit come from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class NameProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Used both as the metadata Id and as its Name.
        /// </summary>
        public static readonly string METADATA_ID = "name";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Name;
            set => Obj.Name = value;
        }
        #endregion Property overrides

        public NameProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Name,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Name.Required
            };
            Min = 0;
            // The length range runs from 0 up to the name MaxLength taken from the object info
            // created at the start of this constructor.
            Max = internetServiceObjInfo.Name.MaxLength;
        }

    }
}
