/*
 * Hidden property holding the farm a Disinfectant belongs to. Farm references are resolved through
 * the injected farm manager.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Disinfectant;

namespace MILEZO.MOB.Data.Masterdata.Disinfectants.Property
{
	public class FarmIdProperty : BaseFarmProperty<Disinfectant>
	{
		public static readonly string METADATA_ID = "farmid";

		protected override string InternalValue
		{
			get => Obj.FarmId;
			set => Obj.FarmId = value;
		}
	    
		public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
		{
			var objectInfo = new DisinfectantObjectInfo();

			// Only these four metadata fields are set; the rest is whatever the BaseFarmProperty
			// constructor prepared.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;

			Metadata.Visible = false;
			Metadata.Required = objectInfo.FarmId.Required;
		}
	}
}
