/*
 * Exposes AccessRight.ModifiedTime ticks as a hidden, read-only date-time property labelled as
 * last updated. Its display text is replaced with the output of the base class's ShowTimeIfToday.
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
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<AccessRight>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// 値
        /// </summary>
        protected override long? InternalTicksValue
        {
            // Nullable ticks pass straight between the model and the base class with no conversion
            // here.
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="farmTimeZoneHelper">農場タイムゾーン取得ヘルパー</param>
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Overrides the inherited display so this time uses ShowTimeIfToday, while
        /// CreatedTimeProperty keeps the default GetDisplay.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
