/*
 * String property for a pesticide's description. Its required flag and maximum length come from
 * the shared PesticideObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Pesticide;
using System;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// Property for the description of the pesticide [Pesticide.Description].
    /// </summary>
    public class DescriptionProperty : BaseTypeStringObjProperty<Pesticide>
    {
        public static readonly string METADATA_ID = "description";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }
        #endregion

        public DescriptionProperty()
        {
            // A fresh PesticideObjectInfo supplies the Required flag and MaxLength used below.
            PesticideObjectInfo objInfo = new PesticideObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PesticidePropertyName_Description,
                ValueType = DataType.String,
                Required = objInfo.Description.Required
            };
            // With a lower bound of 0 an empty description is within range. The upper bound
            // follows the shared MaxLength for Description, so changing the limit there changes it
            // here.
            Min = 0;
            Max = objInfo.Description.MaxLength;
        }
    }
}
