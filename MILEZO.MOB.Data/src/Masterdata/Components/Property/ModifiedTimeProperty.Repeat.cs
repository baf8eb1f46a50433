/*
 * Read-only, hidden property for when a Component was last updated. The time is stored as ticks in
 * ModifiedTime and formatted through the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Component>
	{
		public static readonly string METADATA_ID = "modifiedtime";

		protected override long? InternalTicksValue
		{
			get => Obj.ModifiedTime;
			set => Obj.ModifiedTime = value;
		}

		public override string GetDisplay()
		{
			// The display text comes from the base class's ShowTimeIfToday.
			return ShowTimeIfToday();
		}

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
	}
}
