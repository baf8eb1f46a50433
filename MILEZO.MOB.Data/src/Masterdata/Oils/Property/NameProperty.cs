/*
 * Binds an oil's name as a string property. Its required flag and maximum length come from the
 * shared OilObjectInfo, and its label from the master data strings.
 */
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Oil;
using System;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Oil>
    {
        public static readonly string METADATA_ID = "name";
        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            // Only Name's required flag and maximum length are read from this object.
            var info = new OilObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilPropertyName_Name,
                ValueType = DataType.String,
                Required = info.Name.Required
            };

            // A minimum of 0 sets no length floor; whether a name must be given depends only on
            // Required.
            Min = 0;
            Max = info.Name.MaxLength;
        }
    }
}
