/*
 * String property for a power service's street. Its required flag and maximum length come from the
 * shared PowerServiceObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// Property for the power service street [PowerService.Street].
    /// </summary>
    public class StreetProperty : BaseTypeStringObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "street";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.Street; }
            set { Obj.Street = value; }
        }
        #endregion

        public StreetProperty()
        {
            // A fresh PowerServiceObjectInfo supplies the Required flag and MaxLength used below.
            PowerServiceObjectInfo objInfo = new PowerServiceObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_Street,
                ValueType = DataType.String,
                Required = objInfo.Street.Required
            };
            // With a lower bound of 0 an empty street is within range. The upper bound follows the
            // shared MaxLength for Street.
            Min = 0;
            Max = objInfo.Street.MaxLength;
        }
    }
}
