/*
 * Exposes AlarmInfo.Title as a read-only, single-line string property that reads and writes the
 * model field directly.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class TitleProperty : BaseTypeStringObjProperty<AlarmInfo>
	{
		/// <summary>
		/// メタデータ(Id)
		/// </summary>
		public static readonly string METADATA_ID = "title";

		/// <summary>
		/// 値
		/// </summary>
		protected override string InternalValue
		{
			get => Obj.Title;
			set => Obj.Title = value;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TitleProperty()
		{
			// Visible is not set here, unlike the hidden Id and time properties.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_Title,
				ValueType = DataType.String,
				ReadOnly = true
			};
		}
	}
}
