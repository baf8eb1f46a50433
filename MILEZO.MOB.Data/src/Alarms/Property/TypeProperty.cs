/*
 * Exposes AlarmInfo.Type as a read-only enum property with two labels from AlarmPropertyStrings:
 * Warning and Alarm.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class TypeProperty : BaseTypeEnumObjProperty<AlarmInfo, AlarmType>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "alarmtype";

		/// <summary>
		/// 値
		/// </summary>
		protected override int? InternalValue
		{
			// Type is kept as int?, the form the Enums keys use.
			get => Obj.Type;
			set => Obj.Type = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TypeProperty()
		{
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_Type,
				ValueType = DataType.Enum,
				ReadOnly = true
			};
			// Keys are the two AlarmType members cast to int. For example, a Type equal to
			// (int)AlarmType.Warning pairs with the Warning label; other values have no entry.
			Enums = new Dictionary<int, string>
			{
				{ (int)AlarmType.Warning, AlarmPropertyStrings.TypePropertyDisplay_AlarmType_Warning },
				{ (int)AlarmType.Alarm, AlarmPropertyStrings.TypePropertyDisplay_AlarmType_Alarm }
			};
			Min = 1;
			Max = 1;
		}
	}
}
