/*
 * String property for a power service's name. Its required flag and maximum length come from the
 * shared PowerServiceObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// Property for the power service [PowerService.Name].
    /// </summary>
    public class NameProperty : BaseTypeStringObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "name";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }
        #endregion

        public NameProperty()
        {
            // A fresh PowerServiceObjectInfo supplies the Required flag and MaxLength used below.
            PowerServiceObjectInfo objInfo = new PowerServiceObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_Name,
                ValueType = DataType.String,
                Required = objInfo.Name.Required
            };
            // With a lower bound of 0 an empty name is within range. The upper bound follows the
            // shared MaxLength for Name.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
    }
}
