/*
 * Exposes AlarmInfo.ModifiedTime ticks as a hidden, read-only last-updated date-time property. Its
 * display text comes from the base class's ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<AlarmInfo>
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
			// Nullable ticks pass through unchanged in both directions.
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
		/// Replaces the inherited display with ShowTimeIfToday; the alarm CreatedTimeProperty does
		/// not override GetDisplay.
		/// </summary>
		public override string GetDisplay()
		{
			return ShowTimeIfToday();
		}
	}
}
