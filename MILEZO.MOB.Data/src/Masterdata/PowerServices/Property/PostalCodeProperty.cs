/*
 * String property for a power service's postal code. Its required flag and maximum length come
 * from the shared PowerServiceObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// Property for the power service postal code [PowerService.PostalCode].
    /// </summary>
    public class PostalCodeProperty : BaseTypeStringObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "postalcode";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.PostalCode; }
            set { Obj.PostalCode = value; }
        }
        #endregion

        public PostalCodeProperty()
        {
            // A fresh PowerServiceObjectInfo supplies the Required flag and MaxLength used below.
            PowerServiceObjectInfo objInfo = new PowerServiceObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_PostalCode,
                ValueType = DataType.String,
                Required = objInfo.PostalCode.Required
            };
            // With a lower bound of 0 an empty postal code is within range. The upper bound
            // follows the shared MaxLength for PostalCode.
            Min = 0;
            Max = objInfo.PostalCode.MaxLength;
        }
    }
}
