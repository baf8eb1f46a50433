/*
 * Four landscape dead-bird fragments that differ only in the controller type they resolve. Each
 * NewInstance stores the production data in Arguments through CreateArgument. GetController
 * resolves its controller from AppState.Instance.Container on every call, so the container's
 * registration decides the instance's lifetime.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Landscape
{
    public class LayerCommercialDeadBirdLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// Factory method; the production data reaches the fragment only through Arguments.
        /// </summary>
        public static LayerCommercialDeadBirdLandscapeFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData)
        {
            var fragment = new LayerCommercialDeadBirdLandscapeFragment
            {
                Arguments = CreateArgument(prodData)
            };
            return fragment;
        }

        /// <summary>
        /// The fragment's behavior comes from the LayerCommercial controller resolved here.
        /// </summary>
        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialDeadBirdLandscapeController>();
        }
    }
 
    /// <summary>
    /// Same shape as the layer fragment, bound to the chicken broiler controller.
    /// </summary>
    public class ChickenBroilerDeadBirdLandscapeFragment : DailyInputLandscapeFragment
    {
        public static ChickenBroilerDeadBirdLandscapeFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData)
        {
            var fragment = new ChickenBroilerDeadBirdLandscapeFragment
            {
                Arguments = CreateArgument(prodData)
            };
            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerDeadBirdLandscapeController>();
        }
    }

    /// <summary>
    /// Same shape, bound to the duck broiler controller.
    /// </summary>
    public class DuckBroilerDeadBirdLandscapeFragment : DailyInputLandscapeFragment
    {
        public static DuckBroilerDeadBirdLandscapeFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData)
        {
            var fragment = new DuckBroilerDeadBirdLandscapeFragment
            {
                Arguments = CreateArgument(prodData)
            };
            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerDeadBirdLandscapeController>();
        }
    }

    /// <summary>
    /// Same shape, bound to the turkey broiler controller.
    /// </summary>
    public class TurkeyBroilerDeadBirdLandscapeFragment : DailyInputLandscapeFragment
    {
        public static TurkeyBroilerDeadBirdLandscapeFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData)
        {
            var fragment = new TurkeyBroilerDeadBirdLandscapeFragment
            {
                Arguments = CreateArgument(prodData)
            };
            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerDeadBirdLandscapeController>();
        }
    }
}
