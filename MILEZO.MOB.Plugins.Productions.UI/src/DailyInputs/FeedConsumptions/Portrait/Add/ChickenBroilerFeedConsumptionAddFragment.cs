/*
 * Provides the chicken broiler and turkey broiler versions of the feed-consumption add screen by
 * closing the generic BaseFeedConsumptionAddFragment over each one's record and manager types.
 * Each subclass has a NewInstance factory that stores production data and batch day as arguments.
 * Each one also resolves its own detail controller from the app container and builds a matching
 * adapter over the fragment's current Data. The generic arguments keep these consistent, since the
 * controller and the adapter must use the same record type as the fragment.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
    using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
    using MILEZO.MOB.UI;

    /// <summary>
    /// ChickenBroilerFeedConsumptionAddFragment class
    /// </summary>
    internal class ChickenBroilerFeedConsumptionAddFragment : BaseFeedConsumptionAddFragment<ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionManager>
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <param name="batchDay">batchDay</param>
        /// <returns>ChickenBroilerFeedConsumptionAddFragment object</returns>
        public static ChickenBroilerFeedConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            ChickenBroilerFeedConsumptionAddFragment fragment = new ChickenBroilerFeedConsumptionAddFragment();
            // The production data and the batch day both go into the Arguments bundle, so they
            // survive when Android recreates the fragment.
            fragment.Arguments = CreateArgument(prodData, batchDay);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseFeedConsumptionDetailController object</returns>
        public override BaseFeedConsumptionDetailController<ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionManager> GetController()
        {
            // Returning this as the generic base type requires the chicken broiler controller to
            // derive from the base controller closed over these same record and manager types.
            return AppState.Instance.Container.GetInstance<ChickenBroilerFeedConsumptionDetailController>();
        }

        /// <summary>
        /// GetAdapter method
        /// </summary>
        /// <returns>BaseFeedConsumptionAddAdapter object</returns>
        public override BaseFeedConsumptionAddAdapter<ChickenBroilerFeedConsumption> GetAdapter()
        {
            // The adapter receives Data as it stands at the moment GetAdapter runs.
            return new ChickenBroilerFeedConsumptionAddAdapter(this.Data);
        }
    }

    /// <summary>
    /// TurkeyBroilerFeedConsumptionAddFragment class
    /// </summary>
    internal class TurkeyBroilerFeedConsumptionAddFragment : BaseFeedConsumptionAddFragment<TurkeyBroilerFeedConsumption, TurkeyBroilerFeedConsumptionManager>
    {
        /// <summary>
        /// NewInstance method
        /// </summary>
        /// <param name="prodData">prodData</param>
        /// <param name="batchDay">batchDay</param>
        /// <returns>TurkeyBroilerFeedConsumptionAddFragment object</returns>
        public static TurkeyBroilerFeedConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            TurkeyBroilerFeedConsumptionAddFragment fragment = new TurkeyBroilerFeedConsumptionAddFragment();
            // The arguments are stored exactly as in the chicken broiler factory, only the
            // fragment type differs.
            fragment.Arguments = CreateArgument(prodData, batchDay);
            return fragment;
        }

        /// <summary>
        /// GetController method
        /// </summary>
        /// <returns>BaseFeedConsumptionDetailController object</returns>
        public override BaseFeedConsumptionDetailController<TurkeyBroilerFeedConsumption, TurkeyBroilerFeedConsumptionManager> GetController()
        {
            // The turkey broiler controller must derive from the base controller closed over the
            // turkey record and manager types.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerFeedConsumptionDetailController>();
        }

        /// <summary>
        /// GetAdapter method
        /// </summary>
        /// <returns>BaseFeedConsumptionAddAdapter object</returns>
        public override BaseFeedConsumptionAddAdapter<TurkeyBroilerFeedConsumption> GetAdapter()
        {
            // The adapter is built over the current Data, and its record type matches the
            // fragment's.
            return new TurkeyBroilerFeedConsumptionAddAdapter(this.Data);
        }
    }
}
