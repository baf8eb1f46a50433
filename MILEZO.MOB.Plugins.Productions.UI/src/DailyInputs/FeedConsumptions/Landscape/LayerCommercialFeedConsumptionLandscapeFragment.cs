/*
 * Defines four landscape feed-consumption fragments, for layer commercial, chicken broiler, duck
 * broiler and turkey broiler. They differ only in the controller they resolve from the app
 * container. Each one is created through its NewInstance factory, which stores the production data
 * as arguments through the base class's CreateArgument. All other behaviour lives in
 * DailyInputLandscapeFragment, so adding a variant means a subclass, a factory and a controller
 * lookup.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Landscape
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
    using MILEZO.MOB.UI;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Landscape;

    /// <summary>
    /// LayerCommercialFeedConsumptionLandscapeFragment class
    /// </summary>
    public class LayerCommercialFeedConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <returns>LayerCommercialFeedConsumptionLandscapeFragment object</returns>
        public static LayerCommercialFeedConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            LayerCommercialFeedConsumptionLandscapeFragment fragment = new LayerCommercialFeedConsumptionLandscapeFragment();
            // The production data travels in the Arguments bundle, which Android keeps when it
            // recreates the fragment, unlike constructor parameters or fields.
            fragment.Arguments = CreateArgument(prodData);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseDailyInputLandscapeController object</returns>
        public override BaseDailyInputLandscapeController GetController()
        {
            // The controller is resolved from the shared container on each call; whether that
            // gives a new or a shared instance depends on how the container registers it.
            return AppState.Instance.Container.GetInstance<LayerCommercialFeedConsumptionLandscapeController>();
        }
    }

    /// <summary>
    /// ChickenBroilerFeedConsumptionLandscapeFragment class
    /// </summary>
    public class ChickenBroilerFeedConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <returns>ChickenBroilerFeedConsumptionLandscapeFragment object</returns>
        public static ChickenBroilerFeedConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            ChickenBroilerFeedConsumptionLandscapeFragment fragment = new ChickenBroilerFeedConsumptionLandscapeFragment();
            // As in the other landscape fragments, only the production data is stored, with no
            // batch day, unlike the portrait fragments.
            fragment.Arguments = CreateArgument(prodData);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseDailyInputLandscapeController object</returns>
        public override BaseDailyInputLandscapeController GetController()
        {
            // This lookup is the only thing that sets the chicken broiler screen apart from the
            // others in this file.
            return AppState.Instance.Container.GetInstance<ChickenBroilerFeedConsumptionLandscapeController>();
        }
    }

    /// <summary>
    /// DuckBroilerFeedConsumptionLandscapeFragment class
    /// </summary>
    public class DuckBroilerFeedConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <returns>DuckBroilerFeedConsumptionLandscapeFragment object</returns>
        public static DuckBroilerFeedConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            DuckBroilerFeedConsumptionLandscapeFragment fragment = new DuckBroilerFeedConsumptionLandscapeFragment();
            // The factory stores the same argument layout as its siblings.
            fragment.Arguments = CreateArgument(prodData);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseDailyInputLandscapeController object</returns>
        public override BaseDailyInputLandscapeController GetController()
        {
            // The duck broiler controller type is the only difference from the other landscape
            // fragments.
            return AppState.Instance.Container.GetInstance<DuckBroilerFeedConsumptionLandscapeController>();
        }
    }

    /// <summary>
    /// TurkeyBroilerFeedConsumptionLandscapeFragment class
    /// </summary>
    public class TurkeyBroilerFeedConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <returns>TurkeyBroilerFeedConsumptionLandscapeFragment object</returns>
        public static TurkeyBroilerFeedConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            TurkeyBroilerFeedConsumptionLandscapeFragment fragment = new TurkeyBroilerFeedConsumptionLandscapeFragment();
            // The factory stores the same argument layout as its siblings.
            fragment.Arguments = CreateArgument(prodData);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseDailyInputLandscapeController object</returns>
        public override BaseDailyInputLandscapeController GetController()
        {
            // The turkey broiler controller type is the only difference from the other landscape
            // fragments.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerFeedConsumptionLandscapeController>();
        }
    }
}
