/*
 * String property for a power service's region. Its required flag and maximum length come from the
 * shared PowerServiceObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// Property for the power service region [PowerService.Region].
    /// </summary>
    public class RegionProperty : BaseTypeStringObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "region";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.Region; }
            set { Obj.Region = value; }
        }
        #endregion

        public RegionProperty()
        {
            // A fresh PowerServiceObjectInfo supplies the Required flag and MaxLength used below.
            PowerServiceObjectInfo objInfo = new PowerServiceObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_Region,
                ValueType = DataType.String,
                Required = objInfo.Region.Required
            };
            // With a lower bound of 0 an empty region is within range. The upper bound follows the
            // shared MaxLength for Region.
            Min = 0;
            Max = objInfo.Region.MaxLength;
        }
    }
}
