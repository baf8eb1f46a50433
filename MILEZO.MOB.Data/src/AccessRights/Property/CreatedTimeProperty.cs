/*
 * Exposes AccessRight.CreatedTime, held as nullable tick counts, as a hidden, read-only date-time
 * property. The FarmTimeZoneHelper is handed to the base class for its date-time handling.
 */
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.AccessRights.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.AccessRights.Property
{
    /// <summary>
    /// メタデータ(Id)
    /// </summary>
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<AccessRight>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// 値
        /// </summary>
        protected override long? InternalTicksValue
        {
            // Ticks pass through unchanged in both directions; turning them into a displayed date
            // is left to the base class.
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="farmTimeZoneHelper">農場タイムゾーン取得ヘルパー</param>
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike ModifiedTimeProperty, this class keeps the inherited GetDisplay, so its
            // display text is not routed through ShowTimeIfToday.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible =false
            };
        }
    }
}
