using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;


namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{
	/// <summary>
	/// Animal supplier id property.
	/// The user will never see this information. It is used internally to identify animal suppliers
	/// </summary>
	public class IdProperty : BaseTypeGuidObjProperty<AnimalSupplier>
	{
		#region Variables
		public static readonly string METADATA_ID = "id";
		#endregion

		#region Getter / Setter

		protected override Guid? InternalValue
		{
			get
			{
				// Throws if Id is null or not a GUID, so every stored supplier needs a valid id
				// string.
				return Guid.Parse(Obj.Id);
			}
			// A null value is stored as the all-zero GUID string, so the getter never parses null.
			set { Obj.Id = value?.ToString() ?? Guid.Empty.ToString(); }
		}
		#endregion

		public IdProperty()
		{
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
