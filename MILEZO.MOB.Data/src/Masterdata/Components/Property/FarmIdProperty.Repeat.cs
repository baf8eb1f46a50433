/*
 * Hidden property holding the farm a Component belongs to. Farm references are resolved through
 * the injected farm manager.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class FarmIdProperty : BaseFarmProperty<Component>
	{
		public static readonly string METADATA_ID = "farmid";

		protected override string InternalValue
		{
			get => Obj.FarmId;
			set => Obj.FarmId = value;
		}
	    
		public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
		{
			var objectInfo = new ComponentObjectInfo();

			// Only Id, Name, Visible and Required are changed; the rest of Metadata is whatever
			// the BaseFarmProperty constructor set up.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;

			Metadata.Visible = false;
			Metadata.Required = objectInfo.FarmId.Required;
		}
	}
}
