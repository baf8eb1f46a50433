/*
 * String property for a pesticide's name. Its required flag and maximum length come from the
 * shared PesticideObjectInfo rules instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Pesticide;
using System;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// Property for the name of the pesticide [Pesticide.Name].
    /// </summary>
    public class NameProperty : BaseTypeStringObjProperty<Pesticide>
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
            // A fresh PesticideObjectInfo supplies the Required flag and MaxLength used below.
            PesticideObjectInfo objInfo = new PesticideObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.PesticidePropertyName_Name,
                ValueType = DataType.String,
                Required = objInfo.Name.Required
            };
            // With a lower bound of 0 an empty name is within range. Whether a value is needed at
            // all is governed by Required.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
    }
}
