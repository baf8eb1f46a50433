/*
 * Binds FarmAlarm.FarmId as a hidden property typed as a Guid though stored as a string, with an
 * empty label and its required flag from AlarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms.Property
{
    public class FarmIdProperty : BaseTypeStringObjProperty<FarmAlarm>
    {
        public static readonly string METADATA_ID = "farmid";

        /// <summary>
        /// Reads and writes the string id directly; no Guid parsing happens here.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }

        public FarmIdProperty()
        {
            var info = new AlarmObjectInfo();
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
