/*
 * Exposes AlarmInfo.Description as a read-only string property flagged for multi-line text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class DescriptionProperty : BaseTypeStringObjProperty<AlarmInfo>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "description";

		/// <summary>
		/// 値
		/// </summary>
		protected override string InternalValue
		{
			// Reads and writes the model field directly, with no trimming or conversion.
			get => Obj.Description;
			set => Obj.Description = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DescriptionProperty()
		{
			// Among the alarm string properties, only this one sets MultiLine; TitleProperty and
			// WhereProperty leave it unset.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_Description,
				ValueType = DataType.String,
				MultiLine = true,
				ReadOnly = true
			};
		}
	}
}
