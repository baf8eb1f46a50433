/*
 * Presents AlarmInfo.Id, a string in the model, as a hidden Guid property, converting on each read
 * and write.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class IdProperty : BaseTypeGuidObjProperty<AlarmInfo>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "id";

		/// <summary>
		/// 値
		/// </summary>
		protected override Guid? InternalValue
		{
			// Guid.Parse needs Obj.Id to hold valid GUID text.
			get => Guid.Parse(Obj.Id);
			// A null value is written as Guid.Empty's text, never as null.
			set => Obj.Id = (value ?? Guid.Empty).ToString();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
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
