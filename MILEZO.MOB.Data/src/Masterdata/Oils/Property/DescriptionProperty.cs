/*
 * Binds an oil's description as a string property. The required flag and maximum length are read
 * from the shared OilObjectInfo, and the label comes from the master data strings rather than the
 * general property strings.
 */
using System;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Oil;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<Oil>
    {
        public static readonly string METADATA_ID = "description";
        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            // Used only to read Description's required flag and maximum length.
            var info = new OilObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };

            // A minimum of 0 permits an empty description; the maximum is the shared length limit.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
