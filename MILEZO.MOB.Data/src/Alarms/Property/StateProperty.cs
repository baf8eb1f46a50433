using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class StateProperty : BaseTypeEnumObjProperty<AlarmInfo, AlarmState>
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
			// State is stored as the enum's numeric value; the Enums keys below must match it.
			get => Obj.State;
			set => Obj.State = value;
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
