/*
 * Exposes AlarmInfo.CreatedTime ticks as a hidden, read-only date-time property, passing the
 * FarmTimeZoneHelper to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<AlarmInfo>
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
			// Nullable ticks are passed through without conversion; null stays null.
			get => Obj.CreatedTime;
			set => Obj.CreatedTime = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="farmTimeZoneHelper">農場タイムゾーン取得ヘルパー</param>
		public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
		{
			// Keeps the inherited GetDisplay, whereas the alarm ModifiedTimeProperty overrides it
			// with ShowTimeIfToday.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = DataStrings.PropertyName_Created,
				ValueType = DataType.DateTime,
				ReadOnly = true,
				Visible = false
			};
		}
	}
}
