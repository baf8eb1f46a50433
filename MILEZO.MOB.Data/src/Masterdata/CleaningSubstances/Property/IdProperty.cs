using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances.Property
{
	/// <summary>
	/// Cleaning Substance id property.
	/// The user will never see this information. It is used internally to identify cleaning substances
	/// </summary>
	public class IdProperty : BaseTypeGuidObjProperty<CleaningSubstance>
	{
		#region Variables
		public static readonly string METADATA_ID = "id";
		#endregion

		#region Getter / Setter

		protected override Guid? InternalValue
		{
			get
			{
				// Guid.Parse throws on a null or malformed Id, so every stored cleaning substance
				// must carry a valid GUID string.
				return Guid.Parse(Obj.Id);
			}
			// A null value is stored as the all-zero GUID string rather than null, so the getter
			// can still parse it afterwards.
			set { Obj.Id = value?.ToString() ?? Guid.Empty.ToString(); }
		}
		#endregion

		public IdProperty()
		{
			// Replaces the whole Metadata object; hidden because the id is for internal
			// identification only.
			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = DataStrings.PropertyName_Id,
				ValueType = DataType.Guid,
				Visible = false
			};
		}

	}

}
