/*
 * Exposes a supplier's FarmId as a hidden farm-reference property. The base farm property is built
 * with the farm manager, and the required flag comes from AnimalSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{

	/// <summary>
	/// Farm ID property
	/// </summary>
	public class FarmIdProperty : BaseFarmProperty<AnimalSupplier>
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
			var meta = new AnimalSupplierObjectInfo();
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;
			// The farm is hidden because the manager fills it from the selected farm.
			Metadata.Visible = false;

			Metadata.Required = meta.FarmId.Required;
		}

	}

}
