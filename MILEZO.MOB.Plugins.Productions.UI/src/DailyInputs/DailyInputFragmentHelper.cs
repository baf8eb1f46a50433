/*
 * Picks and builds the support-library fragment for one daily input screen of a flock, and
 * refreshes Add screens that already exist. Three public dispatchers, GetAddFragment,
 * GetRecordFragment and GetLandscapeFragment, pass the call to the four per-flock getters in a
 * fixed order and keep the first non-null result. SetFragmentData does the same with the four Add
 * setters, chained with ||. Each per-flock method reads only prodData.ProductionType to decide
 * whether the call is its own, then switches on DailyInputType to pick the fragment class. Nothing
 * is stored between calls, and a fragment given to SetFragmentData should come from GetAddFragment
 * with the same input type and production type.
 */
using Android.Support.V4.App;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record;
using MILEZO.MOB.UI;
using MILEZO.Shared.Core.Enums;
using ChickenBroilerDeadBirdAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add.ChickenBroilerDeadBirdAddFragment;
using ChickenBroilerDeadBirdRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record.ChickenBroilerDeadBirdRecordFragment;
using ChickenBroilerFeedConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add.ChickenBroilerFeedConsumptionAddFragment;
using ChickenBroilerFeedConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record.ChickenBroilerFeedConsumptionRecordFragment;
using ChickenBroilerWaterConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add.ChickenBroilerWaterConsumptionAddFragment;
using ChickenBroilerWaterConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record.ChickenBroilerWaterConsumptionRecordFragment;
using ChickenBroilerWeightAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add.ChickenBroilerWeightAddFragment;
using ChickenBroilerWeightRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record.ChickenBroilerWeightRecordFragment;
using DuckBroilerDeadBirdAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add.DuckBroilerDeadBirdAddFragment;
using DuckBroilerDeadBirdRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record.DuckBroilerDeadBirdRecordFragment;
using DuckBroilerFeedConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add.DuckBroilerFeedConsumptionAddFragment;
using DuckBroilerFeedConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record.DuckBroilerFeedConsumptionRecordFragment;
using DuckBroilerWaterConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add.DuckBroilerWaterConsumptionAddFragment;
using DuckBroilerWaterConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record.DuckBroilerWaterConsumptionRecordFragment;
using DuckBroilerWeightAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add.DuckBroilerWeightAddFragment;
using DuckBroilerWeightRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record.DuckBroilerWeightRecordFragment;
using TurkeyBroilerDeadBirdAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add.TurkeyBroilerDeadBirdAddFragment;
using TurkeyBroilerDeadBirdRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record.TurkeyBroilerDeadBirdRecordFragment;
using TurkeyBroilerFeedConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add.TurkeyBroilerFeedConsumptionAddFragment;
using TurkeyBroilerFeedConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record.TurkeyBroilerFeedConsumptionRecordFragment;
using TurkeyBroilerWaterConsumptionAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add.TurkeyBroilerWaterConsumptionAddFragment;
using TurkeyBroilerWaterConsumptionRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record.TurkeyBroilerWaterConsumptionRecordFragment;
using TurkeyBroilerWeightAddFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add.TurkeyBroilerWeightAddFragment;
using TurkeyBroilerWeightRecordFragment = MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record.TurkeyBroilerWeightRecordFragment;

// ReSharper disable RedundantAssignment
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    /// <summary>
    /// Maps a daily input type and a flock's production type to the fragment that shows it. There
    /// are three kinds of screen: Add and Record screens for portrait, and one Landscape screen per
    /// input type. Each flock type has its own getter. A getter returns null (or false) when the
    /// flock type isn't its own, so the dispatchers at the bottom can try each getter in turn.
    /// </summary>
    public static class DailyInputFragmentHelper
    {
        /// <summary>
        /// Layer flocks are the only flock type here with egg screens. They get eight input types,
        /// EggWeight and EggCount included. Input types not listed return null.
        /// </summary>
        public static Fragment GetLayerCommercialAddFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            // ret is declared with the support Fragment type so that each of the eight fragment
            // classes below can be stored in it and returned through one signature.
            Fragment ret = null;
            // prodData must not be null, because ProductionType is read before anything else. If
            // the production type doesn't match, the switch is skipped and null is returned, so
            // the dispatcher can move on to the next flock type.
            if (prodData.ProductionType == ProductionType.LayerCommercial) {
                // Each case passes prodData and batchDay unchanged to a static NewInstance factory
                // of the chosen class. batchDay isn't checked here, so a zero or negative day
                // reaches the fragment as it is.
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = LayerCommercialDeadBirdAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = LayerCommercialWeightAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = LayerCommercialWaterConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = LayerCommercialFeedConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        // Temperature and humidity screens are shared by every flock type. The
                        // same TemperatureAddFragment and HumidityAddFragment types appear in all
                        // four Add getters, and the same Record and Landscape types in the other
                        // getters.
                        ret = TemperatureAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityAddFragment.NewInstance(prodData, batchDay);
                        break;
                    // Example: GetAddFragment(EggWeight, prodData with ProductionType
                    // LayerCommercial, 30) gets null from the chicken, turkey and duck getters
                    // because their production type checks fail. It then reaches this case and
                    // returns LayerCommercialEggWeightAddFragment.NewInstance(prodData, 30).
                    case DailyInputType.EggWeight:
                        ret = LayerCommercialEggWeightAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.EggCount:
                        ret = LayerCommercialEggCountAddFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            // Returning null instead of throwing is what lets the dispatcher chain getters with
            // ??. A caller that uses this getter directly must also handle null.
            return ret;
        }

        /// <summary>
        /// Same mapping as the Add getter, but these are the portrait screens that list existing
        /// records for batchDay.
        /// </summary>
        public static Fragment GetLayerCommercialRecordFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            // The cases match the Add getter one for one, and the Record classes get the same
            // prodData and batchDay values that the Add classes would get for the same arguments.
            Fragment ret = null;
            if (prodData.ProductionType == ProductionType.LayerCommercial) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = LayerCommercialDeadBirdRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = LayerCommercialWeightRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = LayerCommercialWaterConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = LayerCommercialFeedConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.EggWeight:
                        ret = LayerCommercialEggWeightRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.EggCount:
                        ret = LayerCommercialEggCountRecordFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            // Null here means either a production type other than LayerCommercial or an input type
            // with no case. The caller can't tell which from the result alone.
            return ret;
        }

        /// <summary>
        /// Landscape screens take no batchDay, so they aren't tied to a single day. They return
        /// BaseFragment rather than the support Fragment the portrait getters return.
        /// </summary>
        public static BaseFragment GetLayerCommercialLandscapeFragment(DailyInputType type, ProductionData prodData) {
            // Because ret is typed BaseFragment, every Landscape class below must be assignable to
            // BaseFragment, or this method would not compile.
            BaseFragment ret = null;
            if (prodData.ProductionType == ProductionType.LayerCommercial) {
                // Only prodData reaches these factories. A landscape screen built for a flock
                // therefore gets the same arguments whatever day the portrait screens were
                // showing.
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = LayerCommercialDeadBirdLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Weight:
                        ret = LayerCommercialWeightLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = LayerCommercialWaterConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = LayerCommercialFeedConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.EggWeight:
                        ret = LayerCommercialEggWeightLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.EggCount:
                        ret = LayerCommercialEggCountLandscapeFragment.NewInstance(prodData);
                        break;
                }
            }
            // Example: for Temperature on a LayerCommercial flock this returns
            // TemperatureLandscapeFragment, the same class the three broiler Landscape getters
            // return for Temperature.
            return ret;
        }

        /// <summary>
        /// Returns true only when the production type is layer and the input type has a case. A
        /// false result means this setter didn't touch the fragment.
        /// </summary>
        public static bool SetLayerCommercialAddFragmentData(DailyInputType type, ProductionData prodData, Fragment fragment) {
            // ret stays false unless a case runs. SetFragmentData relies on that false to go on
            // and try the next setter with ||.
            var ret = false;
            if (prodData.ProductionType == ProductionType.LayerCommercial) {
                switch (type) {
                    // In each case the cast comes before ret is set. A fragment of another class
                    // throws InvalidCastException, and a null fragment passes the cast but throws
                    // NullReferenceException when SetData is called. Either way the method never
                    // returns true, and the exception goes through SetFragmentData to its caller.
                    case DailyInputType.DeadBird:
                        ((LayerCommercialDeadBirdAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Weight:
                        ((LayerCommercialWeightAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.WaterConsumption:
                        ((LayerCommercialWaterConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.FeedConsumption:
                        ((LayerCommercialFeedConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    // TemperatureAddFragment is the class every Add getter builds for Temperature,
                    // so this cast accepts any flock's Temperature Add fragment. Only the
                    // production type check above ties this branch to layers.
                    case DailyInputType.Temperature:
                        ((TemperatureAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Humidity:
                        ((HumidityAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    // The egg cases exist only in this setter. SetFragmentData with EggWeight or
                    // EggCount on a broiler flock gets false from every setter and calls no
                    // SetData: the broiler setter matches the production type but has no case, and
                    // this setter fails its production type check.
                    case DailyInputType.EggWeight:
                        ((LayerCommercialEggWeightAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.EggCount:
                        ((LayerCommercialEggCountAddFragment)fragment).SetData();
                        ret = true;
                        break;
                }
            }
            // A true result means exactly one SetData call ran on the fragment and returned
            // normally.
            return ret;
        }

        /// <summary>
        /// Broiler getters handle only the six non-egg input types. EggWeight and EggCount fall
        /// through the switch and give null.
        /// </summary>
        public static Fragment GetDuckBroilerAddFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            // Example: GetAddFragment(Weight, prodData with ProductionType Ducks, 5) gets null
            // from the chicken and turkey getters, then this getter returns
            // DuckBroilerWeightAddFragment.NewInstance(prodData, 5). The layer getter is not
            // called because ret is no longer null.
            Fragment ret = null;
            if (prodData.ProductionType == ProductionType.Ducks) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = DuckBroilerDeadBirdAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = DuckBroilerWeightAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = DuckBroilerWaterConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = DuckBroilerFeedConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityAddFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Portrait list screen for duck flocks, with the same six input types as
        /// GetDuckBroilerAddFragment. Any other input type, or a production type other than Ducks,
        /// gives null.
        /// </summary>
        public static Fragment GetDuckBroilerRecordFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            Fragment ret = null;
            // This must be the same production type value used in the other duck methods and the
            // duck setter. If they disagreed, a duck flock could get an Add screen but a null
            // Record screen.
            if (prodData.ProductionType == ProductionType.Ducks) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = DuckBroilerDeadBirdRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = DuckBroilerWeightRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = DuckBroilerWaterConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = DuckBroilerFeedConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityRecordFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Landscape screen for duck flocks. It takes no batchDay and returns BaseFragment, and it
        /// gives null for EggWeight, EggCount, any other input type without a case, or a production
        /// type other than Ducks.
        /// </summary>
        public static BaseFragment GetDuckBroilerLandscapeFragment(DailyInputType type, ProductionData prodData) {
            BaseFragment ret = null;
            if (prodData.ProductionType == ProductionType.Ducks) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = DuckBroilerDeadBirdLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Weight:
                        ret = DuckBroilerWeightLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = DuckBroilerWaterConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = DuckBroilerFeedConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityLandscapeFragment.NewInstance(prodData);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// The fragment must come from GetDuckBroilerAddFragment with the same input type, or the
        /// cast throws. Egg input types return false.
        /// </summary>
        public static bool SetDuckBroilerAddFragmentData(DailyInputType type, ProductionData prodData, Fragment fragment) {
            var ret = false;
            if (prodData.ProductionType == ProductionType.Ducks) {
                // These cases match GetDuckBroilerAddFragment one for one. If an input type is
                // added to the getter but not here, SetFragmentData silently skips SetData for it
                // on duck flocks.
                switch (type) {
                    case DailyInputType.DeadBird:
                        ((DuckBroilerDeadBirdAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Weight:
                        ((DuckBroilerWeightAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.WaterConsumption:
                        ((DuckBroilerWaterConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.FeedConsumption:
                        ((DuckBroilerFeedConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    // A Temperature or Humidity Add fragment built for another flock type would
                    // pass these casts, but this branch only runs when prodData is a duck flock.
                    case DailyInputType.Temperature:
                        ((TemperatureAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Humidity:
                        ((HumidityAddFragment)fragment).SetData();
                        ret = true;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// The chicken broiler Add screens use the aliased portrait types from the using list, not
        /// any types with the same names elsewhere in the namespaces above.
        /// </summary>
        public static Fragment GetChickenBroilerAddFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            Fragment ret = null;
            // This getter runs first in GetAddFragment. Because its production type check excludes
            // the other three flock types, its place in the chain changes which getters are called
            // but not which fragment is returned.
            if (prodData.ProductionType == ProductionType.ChickenBroiler) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = ChickenBroilerDeadBirdAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = ChickenBroilerWeightAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = ChickenBroilerWaterConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = ChickenBroilerFeedConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityAddFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Portrait list screen for chicken broiler flocks, built from the aliased Record classes
        /// in the using list. It has the same six input types and the same null cases as
        /// GetChickenBroilerAddFragment.
        /// </summary>
        public static Fragment GetChickenBroilerRecordFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            Fragment ret = null;
            if (prodData.ProductionType == ProductionType.ChickenBroiler) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = ChickenBroilerDeadBirdRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = ChickenBroilerWeightRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = ChickenBroilerWaterConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = ChickenBroilerFeedConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityRecordFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Landscape screen for chicken broiler flocks. It gives null for the egg input types, any
        /// other unmatched input type, or any production type other than ChickenBroiler.
        /// </summary>
        public static BaseFragment GetChickenBroilerLandscapeFragment(DailyInputType type, ProductionData prodData) {
            BaseFragment ret = null;
            if (prodData.ProductionType == ProductionType.ChickenBroiler) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = ChickenBroilerDeadBirdLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Weight:
                        ret = ChickenBroilerWeightLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = ChickenBroilerWaterConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = ChickenBroilerFeedConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityLandscapeFragment.NewInstance(prodData);
                        break;
                }
            }
            // As with every getter here, each call goes to a NewInstance factory. The helper
            // itself keeps no cache of fragments between calls.
            return ret;
        }

        /// <summary>
        /// The fragment must come from GetChickenBroilerAddFragment with the same input type, or
        /// the cast throws.
        /// </summary>
        public static bool SetChickenBroilerAddFragmentData(DailyInputType type, ProductionData prodData, Fragment fragment) {
            // SetFragmentData calls this setter first. For a chicken broiler flock, once a case
            // here returns true, the turkey, duck and layer setters are never reached.
            var ret = false;
            if (prodData.ProductionType == ProductionType.ChickenBroiler) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ((ChickenBroilerDeadBirdAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Weight:
                        ((ChickenBroilerWeightAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.WaterConsumption:
                        ((ChickenBroilerWaterConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.FeedConsumption:
                        ((ChickenBroilerFeedConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Temperature:
                        ((TemperatureAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Humidity:
                        ((HumidityAddFragment)fragment).SetData();
                        ret = true;
                        break;
                }
            }
            // True is returned only after SetData has returned. If SetData throws, the exception
            // passes through SetFragmentData to its caller.
            return ret;
        }

        /// <summary>
        /// Turkey flocks are selected by ProductionType.Turkey and get the TurkeyBroiler classes.
        /// Like the other broiler getters, this one has no egg cases, so EggWeight and EggCount
        /// give null.
        /// </summary>
        public static Fragment GetTurkeyBroilerAddFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            Fragment ret = null;
            if (prodData.ProductionType == ProductionType.Turkey) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = TurkeyBroilerDeadBirdAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = TurkeyBroilerWeightAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = TurkeyBroilerWaterConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = TurkeyBroilerFeedConsumptionAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureAddFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityAddFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Portrait list screen for turkey flocks. Each class gets the same prodData and batchDay
        /// that the matching Add screen would receive.
        /// </summary>
        public static Fragment GetTurkeyBroilerRecordFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            Fragment ret = null;
            if (prodData.ProductionType == ProductionType.Turkey) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = TurkeyBroilerDeadBirdRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Weight:
                        ret = TurkeyBroilerWeightRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = TurkeyBroilerWaterConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = TurkeyBroilerFeedConsumptionRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureRecordFragment.NewInstance(prodData, batchDay);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityRecordFragment.NewInstance(prodData, batchDay);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Landscape screen for turkey flocks. It gives null when the production type isn't Turkey
        /// or the input type has no case.
        /// </summary>
        public static BaseFragment GetTurkeyBroilerLandscapeFragment(DailyInputType type, ProductionData prodData) {
            BaseFragment ret = null;
            if (prodData.ProductionType == ProductionType.Turkey) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ret = TurkeyBroilerDeadBirdLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Weight:
                        ret = TurkeyBroilerWeightLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.WaterConsumption:
                        ret = TurkeyBroilerWaterConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.FeedConsumption:
                        ret = TurkeyBroilerFeedConsumptionLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Temperature:
                        ret = TemperatureLandscapeFragment.NewInstance(prodData);
                        break;
                    case DailyInputType.Humidity:
                        ret = HumidityLandscapeFragment.NewInstance(prodData);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// The fragment must come from GetTurkeyBroilerAddFragment with the same input type, or the
        /// cast throws.
        /// </summary>
        public static bool SetTurkeyBroilerAddFragmentData(DailyInputType type, ProductionData prodData, Fragment fragment) {
            // Example: SetFragmentData(FeedConsumption, turkey prodData, fragment) first gets
            // false from the chicken setter. This setter then casts the fragment to
            // TurkeyBroilerFeedConsumptionAddFragment, calls SetData and returns true, so the duck
            // and layer setters are skipped.
            var ret = false;
            if (prodData.ProductionType == ProductionType.Turkey) {
                switch (type) {
                    case DailyInputType.DeadBird:
                        ((TurkeyBroilerDeadBirdAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Weight:
                        ((TurkeyBroilerWeightAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.WaterConsumption:
                        ((TurkeyBroilerWaterConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.FeedConsumption:
                        ((TurkeyBroilerFeedConsumptionAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Temperature:
                        ((TemperatureAddFragment)fragment).SetData();
                        ret = true;
                        break;
                    case DailyInputType.Humidity:
                        ((HumidityAddFragment)fragment).SetData();
                        ret = true;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Portrait entry screen for one day of the batch. batchDay is passed through unchanged to
        /// the fragment's NewInstance.
        /// </summary>
        public static Fragment GetAddFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            // A null prodData throws NullReferenceException in the first getter called,
            // GetChickenBroilerAddFragment, when it reads ProductionType. The chain therefore
            // never returns null for a null prodData.
            Fragment ret = null;
            // Each getter returns null unless prodData.ProductionType is its own, so at most one
            // getter in this chain creates a fragment. Once ret is non-null, ?? skips the rest.
            // The result is null when the production type is none of the four, or when the flock
            // has no screen for this input type, e.g. EggWeight or EggCount for any broiler.
            // Callers must handle null.
            ret = ret ?? GetChickenBroilerAddFragment(type, prodData, batchDay);
            // Example: for a Turkey flock and Humidity, the chicken getter returns null and this
            // call returns HumidityAddFragment.NewInstance(prodData, batchDay). The duck and layer
            // getters are then skipped.
            ret = ret ?? GetTurkeyBroilerAddFragment(type, prodData, batchDay);
            ret = ret ?? GetDuckBroilerAddFragment(type, prodData, batchDay);
            // A new flock type needs its getter added to this chain and to the chains in
            // GetRecordFragment and GetLandscapeFragment. A getter left out of a chain makes that
            // screen come back null for the flock.
            ret = ret ?? GetLayerCommercialAddFragment(type, prodData, batchDay);
            return ret;
        }

        /// <summary>
        /// Portrait list screen. It gives null in the same cases as GetAddFragment.
        /// </summary>
        public static Fragment GetRecordFragment(DailyInputType type, ProductionData prodData, int batchDay) {
            // Same chain and order as GetAddFragment, using the Record getters. A null prodData
            // throws in the chicken getter before any other getter runs.
            Fragment ret = null;
            ret = ret ?? GetChickenBroilerRecordFragment(type, prodData, batchDay);
            ret = ret ?? GetTurkeyBroilerRecordFragment(type, prodData, batchDay);
            ret = ret ?? GetDuckBroilerRecordFragment(type, prodData, batchDay);
            // Example: Record for EggCount on a LayerCommercial flock gets null from the three
            // broiler getters and LayerCommercialEggCountRecordFragment.NewInstance(prodData,
            // batchDay) from this one.
            ret = ret ?? GetLayerCommercialRecordFragment(type, prodData, batchDay);
            return ret;
        }

        /// <summary>
        /// Landscape screen for the input type. The result is null for an unknown production type,
        /// or for egg input types on broiler flocks.
        /// </summary>
        public static BaseFragment GetLandscapeFragment(DailyInputType type, ProductionData prodData) 
        {
            // ret is declared as BaseFragment to match the Landscape getters. The ?? chain works
            // as in GetAddFragment, and a null prodData throws at the first getter.
            BaseFragment ret = null;
            ret = ret ?? GetChickenBroilerLandscapeFragment(type, prodData);
            ret = ret ?? GetTurkeyBroilerLandscapeFragment(type, prodData);
            ret = ret ?? GetDuckBroilerLandscapeFragment(type, prodData);
            // Example: EggWeight on a Ducks flock. The duck getter's production type check passes
            // but its switch has no EggWeight case, so it returns null. This layer getter's
            // production type check fails, so the method returns null.
            ret = ret ?? GetLayerCommercialLandscapeFragment(type, prodData);
            return ret;
        }

        /// <summary>
        /// Refreshes an Add fragment that already exists with its data, instead of creating a new
        /// one. Both type and prodData must match the values used when the fragment was created
        /// with GetAddFragment, or the cast in the matching setter fails.
        /// </summary>
        public static void SetFragmentData(DailyInputType type, ProductionData prodData, Fragment fragment) {
            // ret must start false, because with || a true start would skip every setter and no
            // SetData would run.
            var ret = false;
            // || short-circuits, so only the setter whose production type matches runs and casts
            // the fragment. The setters for other flock types return false without touching the
            // fragment. The combined result isn't returned, so callers can't tell whether any
            // SetData call happened.
            ret = ret || SetChickenBroilerAddFragmentData(type, prodData, fragment);
            // For a production type that none of the four setters handles, every setter returns
            // false, and nothing is cast or refreshed. The method then returns without any signal.
            ret = ret || SetTurkeyBroilerAddFragmentData(type, prodData, fragment);
            ret = ret || SetDuckBroilerAddFragmentData(type, prodData, fragment);
            // Example: Temperature on a LayerCommercial flock. The chicken, turkey and duck
            // setters return false at their production type checks, then this setter casts the
            // fragment to TemperatureAddFragment and calls SetData.
            ret = ret || SetLayerCommercialAddFragmentData(type, prodData, fragment);
        }

    }

}
