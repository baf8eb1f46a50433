/*
 * Counts the silos of the selected farm that need attention. Inside one readable unit of work it
 * loads the farm's silos and their latest fill level readings. For each silo it then loads the
 * feed deliveries and the four kinds of feed consumption, and asks SiloCalculation for the current
 * fill level. That level is stored on the silo object. The count is taken only after every silo
 * has its computed level, because the warning rules read that value. GetWarningCountString caps
 * the number for display.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Silo;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.LeftMenu
{
    public class SiloViewController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly SiloManager mSiloManager;
        private readonly SiloFillLevelManager mFillLevelManager;
        private readonly SiloFeedDeliveryManager mFeedDeliveryManager;
        private readonly ChickenBroilerFeedConsumptionManager mChickenFeedConsumptionManager;
        private readonly TurkeyBroilerFeedConsumptionManager mTurkeyFeedConsumptionManager;
        private readonly DuckBroilerFeedConsumptionManager mDuckFeedConsumptionManager;
        private readonly LayerCommercialFeedConsumptionManager mLayerCommercialFeedConsumptionManager;

        public SiloViewController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloManager siloManager,
            SiloFillLevelManager fillLevelManager,
            SiloFeedDeliveryManager feedDeliveryManager,
            ChickenBroilerFeedConsumptionManager chickenFeedConsumptionManager,
            TurkeyBroilerFeedConsumptionManager turkeyFeedConsumptionManager,
            DuckBroilerFeedConsumptionManager duckFeedConsumptionManager, 
            LayerCommercialFeedConsumptionManager layerCommercialFeedConsumptionManager) 
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mFillLevelManager = fillLevelManager;
            mDbService = dbService;
            mSiloManager = siloManager;
            mFeedDeliveryManager = feedDeliveryManager;
            mChickenFeedConsumptionManager = chickenFeedConsumptionManager;
            mTurkeyFeedConsumptionManager = turkeyFeedConsumptionManager;
            mDuckFeedConsumptionManager = duckFeedConsumptionManager;
            mLayerCommercialFeedConsumptionManager = layerCommercialFeedConsumptionManager;
        }

        public Task<MilezoEventArgs<int>> GetWarningCount()
        {
            return PerformTask(nameof(SiloViewController) + ".GetWarningCount",
                ct =>
                {
                    // All reads share this readable unit of work, which is disposed after
                    // counting. Each query is materialised with ToList while it is still open.
                    using (var uow = mDbService.CreateReadable())
                    {
                        var siloList = mSiloManager.GetDataQueryBySelectedFarm(uow).ToList();
                        var fillLevelList = mFillLevelManager.GetAllLatestFillLevel(uow).ToList();

                        foreach (var silo in siloList)
                        {
                            // Find returns null when a silo has no fill level reading, and that
                            // null is passed on to the calculation unchanged.
                            var fillingLevel = fillLevelList.Find(x => x.SiloId == silo.Id);
                            // Deliveries and consumptions are queried one silo at a time, so each
                            // silo costs five more queries.
                            var feedDeliveryList = mFeedDeliveryManager.GetAllFeedDeliveryBySiloId(uow, silo.Id).ToList();
                            var chickenFeedConsumptionList = mChickenFeedConsumptionManager.GetDataBySilo(uow, silo.Id).ToList();
                            var turkeyFeedConsumptionList = mTurkeyFeedConsumptionManager.GetDataBySilo(uow, silo.Id).ToList();
                            var duckFeedConsumptionList = mDuckFeedConsumptionManager.GetDataBySilo(uow, silo.Id).ToList();
                            var layerCommercialFeedConsumptionList = mLayerCommercialFeedConsumptionManager.GetDataBySilo(uow, silo.Id).ToList();
                            var filledLevel = SiloCalculation.GetSiloCurrentFillLevel(
                                fillingLevel,
                                feedDeliveryList,
                                chickenFeedConsumptionList,
                                turkeyFeedConsumptionList,
                                duckFeedConsumptionList,
                                layerCommercialFeedConsumptionList);
                            // The computed level overwrites FillLevel on the loaded silo, and the
                            // count below reads it from there.
                            silo.FillLevel = filledLevel;
                        }
                        
                        // A silo is counted once if any condition holds: it is not configured, it
                        // has no capacity, it has no computed level, its level is zero or below,
                        // its level exceeds capacity, or its level is at or under a set warning
                        // amount. With capacity 20 and warning 5, level 4 counts, level 6 does
                        // not, and level 21 counts. A null warning amount skips that last check.
                        var warningCount = siloList.Count(p =>
                            !p.IsConfigured() || p.Capacity == null
                                              || p.FillLevel == null
                                              || p.FillLevel <= decimal.Zero
                                              || p.FillLevel > p.Capacity
                                              || (p.WarningAmount != null
                                                  && p.FillLevel <= p.WarningAmount));
                        return Task.FromResult(new MilezoEventArgs<int>
                        {
                            Data = warningCount
                        });
                    }
                });
        }

        /// <summary>
        /// Counts up to and including 100 are shown as the number, and 101 or more become "100+".
        /// Negative values print as they are.
        /// </summary>
        public String GetWarningCountString(int warningCount)
        {
            if (warningCount <= 100)
            {
                return warningCount.ToString();
            }

            return "100+";
        }
    }
}
