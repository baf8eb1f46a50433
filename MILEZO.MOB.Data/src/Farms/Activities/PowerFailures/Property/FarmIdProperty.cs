/*
 * Hidden property carrying a power failure's FarmId, which the model stores as a string but the
 * metadata types as a Guid; its required flag comes from PowerFailureObjectInfo.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Farm;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property
{
    public class FarmIdProperty : BaseTypeStringObjProperty<FarmPowerFailure>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty()
        {
            var info = new PowerFailureObjectInfo();

            // Hidden, with an empty display name, yet its required flag is still taken from the
            // shared definition.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = info.FarmId.Required
            };
        }
    }
}
