/*
 * Commercial-layer landscape weight input screen. NewInstance stores the production data in
 * Arguments through CreateArgument, and GetController resolves
 * LayerCommercialWeightLandscapeController from the app container for the
 * DailyInputLandscapeFragment base to use.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Landscape
{
	public class LayerCommercialWeightLandscapeFragment : DailyInputLandscapeFragment
	{
		public static LayerCommercialWeightLandscapeFragment NewInstance(
			MILEZO.MOB.Data.Productions.ProductionData prodData)
		{
			LayerCommercialWeightLandscapeFragment fragment = new LayerCommercialWeightLandscapeFragment();
			fragment.Arguments = CreateArgument(prodData);
			return fragment;
		}

		public override BaseDailyInputLandscapeController GetController()
		{
			return AppState.Instance.Container
				.GetInstance<LayerCommercialWeightLandscapeController>();
		}
	}
}
