/*
 * Exposes a curve profile's Name as a string property. Its required flag and maximum length come
 * from the shared CurveProfileObjectInfo rules.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class NameProperty : BaseTypeStringObjProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            // Reading the rules from the shared object info keeps the required flag and length
            // limit in step with it.
            var objInfo = new CurveProfileObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CurveProfilePropertyName_Name,
                ValueType = DataType.String,
                Required = objInfo.Name.Required,
            };

            // Length limits: no minimum, and a maximum taken from the shared name rules.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
    }
}
