/*
 * Binds a record's LastUpdateTime ticks to a read-only date-time property; the overview controller
 * builds one per row and uses GetDisplay to fill LastUpdateTimeInString.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property
{
    public class LastUpdateTickProperty : BaseTypeDateTimeObjProperty<ChangeLogRecordData>
    {
        public static readonly string METADATA_ID = "lastupdatetime";

        #region Constructor

        /// <summary>
        /// The FarmTimeZoneHelper goes to the date-time base class, and the overview controller
        /// passes in its own injected instance for each row.
        /// </summary>
        public LastUpdateTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.ChangeLogPropertyName_LastUpdateTick,
                ValueType = DataType.DateTime,
                ReadOnly = true
            };
        }

        #endregion Constructor

        #region Internal Value

        protected override long? InternalTicksValue
        {
            get { return Obj.LastUpdateTime; }
            // Assigning null throws InvalidOperationException through value.Value.
            set { Obj.LastUpdateTime = value.Value; }
        }

        #endregion Internal Value
    }
}
