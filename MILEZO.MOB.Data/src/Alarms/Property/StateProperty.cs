using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class StateProperty : BaseTypeEnumObjProperty<AlarmInfo, AlarmType>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "alarmstate";

		/// <summary>
		/// 値
		/// </summary>
		protected override int? InternalValue
		{
			// This reads the same Type field as TypeProperty, so both properties change the same
			// stored number.
			get => Obj.Type;
			set => Obj.Type = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StateProperty()
		{
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_State,
				ValueType = DataType.Enum
			};
			// Keys come from AlarmState while the class is typed with AlarmType, so the numbers
			// must agree between the two enums.
			Enums = new Dictionary<int, string>
			{
				{ (int)AlarmState.Active, AlarmPropertyStrings.StatePropertyDisplay_AlarmState_Active },
				{ (int)AlarmState.Inactive, AlarmPropertyStrings.StatePropertyDisplay_AlarmState_Inactive }
			};
			// Exactly one state is chosen.
			Min = 1;
			Max = 1;
		}
	}
}
