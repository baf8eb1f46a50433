/*
 * String property for a power service's phone number. Its required flag and maximum length come
 * from the shared PowerServiceObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// Property for the power service phone [PowerService.Phone].
    /// </summary>
    public class PhoneProperty : BaseTypeStringObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "phone";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.Phone; }
            set { Obj.Phone = value; }
        }
        #endregion

        public PhoneProperty()
        {
            // A fresh PowerServiceObjectInfo supplies the Required flag and MaxLength used below.
            PowerServiceObjectInfo objInfo = new PowerServiceObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_Phone,
                ValueType = DataType.String,
                Required = objInfo.Phone.Required
            };
            // With a lower bound of 0 an empty phone value is within range. The upper bound
            // follows the shared MaxLength for Phone.
            Min = 0;
            Max = objInfo.Phone.MaxLength;
        }
    }
}
