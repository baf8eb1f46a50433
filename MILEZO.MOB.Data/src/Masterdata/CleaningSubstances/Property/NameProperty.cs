/*
 * Exposes a cleaning substance's Name as a string property with metadata id "name". Its required
 * flag and maximum length come from CleaningSubstanceObjectInfo when the property is built.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.CleaningSubstance;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances.Property
{
    /// <summary>
	/// Name property
	/// </summary>
    public class NameProperty : BaseTypeStringObjProperty<CleaningSubstance>
    {
		#region Variables
		public static readonly string METADATA_ID = "name";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Name; }
			set { Obj.Name = value; }
		}
		#endregion

		public NameProperty()
		{
			var meta = new CleaningSubstanceObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.CleaningSubstancePropertyName_Name,
				ValueType = DataType.String,
				Required = meta.Name.Required
			};
			 
			// The minimum stays 0, and only the maximum follows the object info's Name length.
			Min = 0;
			Max = meta.Name.MaxLength;
		}
	}
}
