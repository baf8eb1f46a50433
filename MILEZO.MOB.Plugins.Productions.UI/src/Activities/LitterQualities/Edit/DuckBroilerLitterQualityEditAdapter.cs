/*
 * Ties the generic litter quality edit adapter to duck broiler records. All list behaviour comes
 * from the base adapter unchanged.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
	class DuckBroilerLitterQualityEditAdapter : BaseLitterQualityEditAdapter<DuckBroilerLitterQuality>
	{
		public DuckBroilerLitterQualityEditAdapter(ModelData<DuckBroilerLitterQuality> datas) : base(datas)
		{
		}
	}
}
