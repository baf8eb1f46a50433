/*
 * Read-only, hidden property for when a Disinfectant was created. The time is kept as ticks in
 * CreatedTime and formatted with the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Disinfectants.Property
{
	public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Disinfectant>
	{
		public static readonly string METADATA_ID = "createdtime";

		protected override long? InternalTicksValue
		{
			// Ticks pass straight to and from the model; null means no creation time is recorded.
			get => Obj.CreatedTime;
			set => Obj.CreatedTime = value;
		}

		public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
		{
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
