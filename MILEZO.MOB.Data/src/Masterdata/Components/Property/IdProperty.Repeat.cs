/*
 * Hidden GUID property over the Component's string Id.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class IdProperty : BaseTypeGuidObjProperty<Component>
	{
		public static readonly string METADATA_ID = "id";
		
		protected override Guid? InternalValue
		{
			// Guid.Parse throws if Id is null or not a GUID string. Writing null stores Guid.Empty
			// as text.
			get => Guid.Parse(Obj.Id);
		    set => Obj.Id = value != null ? value.Value.ToString() : Guid.Empty.ToString();
		}

		public IdProperty()
		{
			Metadata = new ObjMetadata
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
