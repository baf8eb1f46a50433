/*
 * Exposes an internet service's Region field as a string property whose label is localized. Its
 * required flag and length limit come from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Used for both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "region";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Region;
            set => Obj.Region = value;
        }
        #endregion Property overrides

        public RegionProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Region,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Region.Required
            };
            Min = 0;
            // The length range is 0 to the region MaxLength read from the object info instance
            // created above.
            Max = internetServiceObjInfo.Region.MaxLength;
        }
    }
}
