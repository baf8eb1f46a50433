/*
 * Exposes a supplier's ModifiedTime as a read-only, hidden date-time property stored as nullable
 * ticks. Its display text comes from the base helper ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{
	public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "modifiedtime";
		#endregion

		/// <summary>
		/// This replaces the default display with the base class's ShowTimeIfToday result, using
		/// the time zone helper handed in at construction.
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
