/*
 * Exposes an internet service's Street field as a string property with a localized label. Its
 * required flag and maximum length come from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Serves as the metadata Id and as its Name.
        /// </summary>
        public static readonly string METADATA_ID = "street";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Street;
            set => Obj.Street = value;
        }
        #endregion Property overrides

        public StreetProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Street,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Street.Required
            };
            Min = 0;
            // The lower length bound is fixed at 0, and the upper one is the street MaxLength from
            // the object info that also set Required.
            Max = internetServiceObjInfo.Street.MaxLength;
        }
    }
}
