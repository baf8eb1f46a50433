/*
 * Binds a change-log record's CreatedTime ticks to a read-only date-time property whose base class
 * receives the FarmTimeZoneHelper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class CreatedTickProperty : BaseTypeDateTimeObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "createdtick";

        #region Constructor

        public CreatedTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_CreatedTick,
                ValueType = DataType.DateTime,
                ReadOnly = true
            };
        }

        #endregion Constructor

        #region Internal Value

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            // value.Value throws InvalidOperationException when null is assigned, so this setter
            // accepts only a present tick count.
            set { Obj.CreatedTime = value.Value; }
        }

        #endregion Internal Value
    }
}
