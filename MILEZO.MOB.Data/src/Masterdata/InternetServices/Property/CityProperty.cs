/*
 * Exposes an internet service's City field as a string property with a localized label. Its
 * required flag and maximum length come from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class CityProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Serves as both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "city";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.City;
            set => Obj.City = value;
        }
        #endregion Property overrides

        public CityProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_City,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.City.Required
            };
            // Length bounds: the lower one is fixed at 0, and the upper one comes from the same
            // object info instance that supplied the required flag.
            Min = 0;
            Max = internetServiceObjInfo.City.MaxLength;
        }
    }
}
