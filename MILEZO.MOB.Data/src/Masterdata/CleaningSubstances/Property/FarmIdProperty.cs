/*
 * Exposes a cleaning substance's FarmId as a hidden farm-reference property. The base class
 * receives the farm manager, and the required flag is read from CleaningSubstanceObjectInfo.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.Shared.Plugins.Main.CleaningSubstance;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances.Property
{

	/// <summary>
	/// Farm ID property
	/// </summary>
	public class FarmIdProperty : BaseFarmProperty<CleaningSubstance>
	{
		#region Variables
		public static readonly string METADATA_ID = "farmid";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.FarmId; }
			set { Obj.FarmId = value; }
		}
		#endregion

		public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
		{
			var meta = new CleaningSubstanceObjectInfo();
			// Metadata comes from the base constructor, so only the id, the name, the visibility
			// and the required flag are changed here.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;
			Metadata.Visible = false;

			Metadata.Required = meta.FarmId.Required;
		}

	}

}
