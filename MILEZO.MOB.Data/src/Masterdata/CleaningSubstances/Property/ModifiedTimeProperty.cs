/*
 * Exposes a cleaning substance's ModifiedTime as a read-only, hidden date-time property held as
 * nullable ticks. The farm time zone helper goes to the base class, and the display text comes
 * from ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances.Property
{
	public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<CleaningSubstance>
	{
		#region Variables
		public static readonly string METADATA_ID = "modifiedtime";
		#endregion

		/// <summary>
		/// This replaces the default display with the base class's ShowTimeIfToday output for the
		/// stored ticks.
		/// </summary>
		public override string GetDisplay()
		{
			return ShowTimeIfToday();
		}

		#region Getter / Setter (access to the property members)
		protected override long? InternalTicksValue
		{
			get { return Obj.ModifiedTime; }
			set { Obj.ModifiedTime = value; }
		}
		#endregion

		public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) :base(farmTimeZoneHelper)
		{
			Metadata = new ObjMetadata()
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
