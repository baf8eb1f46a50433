/*
 * Exposes AlarmInfo.DeactivatedTick ticks as a read-only date-time property; the
 * FarmTimeZoneHelper goes to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class DeactivatedTickProperty : BaseTypeDateTimeObjProperty<AlarmInfo>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "deactivatedtick";

		/// <summary>
		/// 値
		/// </summary>
		protected override long? InternalTicksValue
		{
			// The nullable tick value passes through unchanged in both directions; null stays
			// null.
			get => Obj.DeactivatedTick;
			set => Obj.DeactivatedTick = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="farmTimeZoneHelper">農場タイムゾーン取得ヘルパー</param>
		public DeactivatedTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
		{
			// Unlike the alarm created and modified time properties, Visible is not set to false
			// here.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_DeactivatedTick,
				ValueType = DataType.DateTime,
				ReadOnly = true
			};
		}
	}
}
