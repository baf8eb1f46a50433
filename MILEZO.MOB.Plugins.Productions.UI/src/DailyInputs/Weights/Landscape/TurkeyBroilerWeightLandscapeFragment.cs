/*
 * Turkey-broiler landscape weight input screen. NewInstance stores the production data in
 * Arguments through CreateArgument, and GetController resolves
 * TurkeyBroilerWeightLandscapeController from the app container for DailyInputLandscapeFragment to
 * use.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Landscape
{
	public class TurkeyBroilerWeightLandscapeFragment : DailyInputLandscapeFragment
	{
		public static TurkeyBroilerWeightLandscapeFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData)
		{
			var fragment = new TurkeyBroilerWeightLandscapeFragment();
			fragment.Arguments = CreateArgument(prodData);
			return fragment;
		}

		public override BaseDailyInputLandscapeController GetController()
		{
			return AppState.Instance.Container
				.GetInstance<TurkeyBroilerWeightLandscapeController>();
		}
	}
}
