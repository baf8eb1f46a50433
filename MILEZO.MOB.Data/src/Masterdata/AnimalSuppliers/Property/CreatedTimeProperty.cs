/*
 * Exposes a supplier's CreatedTime as a read-only, hidden date-time property stored as nullable
 * ticks. The farm time zone helper is handed to the base class, which uses it for conversion.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{
	public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "createdtime";
		#endregion

		#region Getter / Setter (access to the property members)
		protected override long? InternalTicksValue
		{
			get { return Obj.CreatedTime; }
			set { Obj.CreatedTime = value; }
		}
		#endregion

		public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) :base(farmTimeZoneHelper)
		{
			// Being ReadOnly and not Visible, the field appears in property lists but is neither
			// shown nor editable by default.
			Metadata = new ObjMetadata()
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
