/*
 * Per-house entries for the Houses overview: an abstract base holds location, paging, graph and
 * water/feed display data, and subclasses add their own charts, PEF figures and HasError rule.
 * SetWfr stores the water/feed list and batch day, then InitWfrProperties finds the entries for
 * that day and the day before, runs them through property objects, and stores the day-to-day
 * differences and the display texts. Broiler entries do the same for PEF figures through SetPef
 * and InitPefProperties. Both Init methods read the stored data, so it has to be set first, by the
 * Set methods or directly.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr.Other;
using MILEZO.Shared.Production.Wfr;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    /// <summary>
    /// A base class for house entries in the Houses module overviews
    /// </summary>
    public abstract class HousesPortraitDataBase
    {
        [DataMember]
        public bool IsExpanded { get; set; }

        [DataMember]
        public bool IsEmptyHouse { get; set; }

        [DataMember]
        public bool IsBFNIntegrated { get; set; }

        [DataMember]
        public string LocationId { get; set; }

        [DataMember]
        public string LocationName { get; set; }

        [DataMember]
        public int ProductionType { get; set; }

        [DataMember]
        public string Subtitle { get; set; }

        /// <summary>
        /// The index of the currently active page
        /// </summary>
        [DataMember]
        public int ActivePage { get; set; }

        /// <summary>
        /// A List containing the water and feed consumption of all available batch days
        /// </summary>
        [DataMember]
        public List<WfrData> WfrData;

        [DataMember]
        public GraphData WfrGraph { get; set; }

        [DataMember]
        public GraphData WfrHistoryGraph { get; set; }

        [DataMember]
        public string FeedConsumptionYesterdayText { get; set; }

        [DataMember]
        public string FeedConsumptionTodayText { get; set; }

        [DataMember]
        public string FeedConsumptionDiffText { get; set; }

        [DataMember]
        public string WaterConsumptionYesterdayText { get; set; }

        [DataMember]
        public string WaterConsumptionTodayText { get; set; }

        [DataMember]
        public string WaterConsumptionDiffText { get; set; }

        /// <summary>
        /// Container for all Wfr related data values
        /// </summary>
        [DataMember]
        public WfrOtherInfo WfrOtherInfo;

        /// <summary>
        /// A property for the WfrData duration
        /// </summary>
        [IgnoreDataMember]
        public WfrDurationProperty WfrDurationProperty { get; protected set; }

        /// <summary>
        /// A property for the WfrData ratio
        /// </summary>
        [IgnoreDataMember]
        public WaterFeedRatioProperty WaterFeedRatioProperty { get; protected set; }

        /// <summary>
        /// Provides wfr data, duration and ratio property properties to the houses container
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="wfrInfo"></param>
        /// <param name="dayOffset"></param>
        public void SetWfr(ApplicationSettings appSettings, List<WfrData> wfrInfo, int dayOffset)
        {
            // The list is stored as given, and a new WfrOtherInfo replaces any earlier one, so
            // diffs from a previous call are dropped; BatchDay is the day the texts treat as
            // today.
            WfrData = wfrInfo;
            WfrOtherInfo = new WfrOtherInfo { BatchDay = dayOffset };

            // Must run after the two assignments above, since it reads WfrData and
            // WfrOtherInfo.BatchDay.
            InitWfrProperties(appSettings);
        }

        /// <summary>
        /// Initializes the wfr properties of the Portrait data
        /// </summary>
        /// <param name="appSettings"></param>
        public void InitWfrProperties(ApplicationSettings appSettings)
        {
            // Yesterday and today each get their own water and feed property objects, so both days
            // are formatted separately with the same settings.
            var WaterConsumptionYesterdayProperty = new WaterConsumptionProperty(appSettings);
            var FeedConsumptionYesterdayProperty = new FeedConsumptionProperty(appSettings);
            var WaterConsumptionTodayProperty = new WaterConsumptionProperty(appSettings);
            var FeedConsumptionTodayProperty = new FeedConsumptionProperty(appSettings);

            WaterFeedRatioProperty = new WaterFeedRatioProperty();

            // WfrData and WfrOtherInfo must be set before this runs: a null list makes
            // FirstOrDefault throw, and a null WfrOtherInfo fails on BatchDay. Only the first
            // entry with a matching DayOffset is used; later duplicates are ignored.
            var wfrData = WfrData.FirstOrDefault(wfr => wfr.DayOffset == WfrOtherInfo.BatchDay);
            // A missing day falls back to an empty WfrData, so every property below gets an object
            // rather than null.
            wfrData = wfrData ?? new WfrData();
            WaterConsumptionTodayProperty.Obj = wfrData;
            FeedConsumptionTodayProperty.Obj = wfrData;

            WaterConsumptionTodayProperty.Initialize();
            FeedConsumptionTodayProperty.Initialize();

            // Yesterday is BatchDay - 1: for BatchDay 12 this looks for DayOffset 11, with the
            // same empty fallback when none exists.
            var wfrDataYesterday = WfrData.FirstOrDefault(wfr => wfr.DayOffset == WfrOtherInfo.BatchDay - 1);
            wfrDataYesterday = wfrDataYesterday ?? new WfrData();
            WaterConsumptionYesterdayProperty.Obj = wfrDataYesterday;
            FeedConsumptionYesterdayProperty.Obj = wfrDataYesterday;

            WaterConsumptionYesterdayProperty.Initialize();
            FeedConsumptionYesterdayProperty.Initialize();

            // The ratio is built from today's entry only.
            WaterFeedRatioProperty.Obj = wfrData;
            WaterFeedRatioProperty.Initialize();

            // A diff is written only when both days have a numeric value; otherwise it is set to
            // null instead of treating the missing day as 0. Example: feed today 120 and yesterday
            // 100 gives FeedConsumptionDiff 20.
            if (FeedConsumptionTodayProperty.NumericValue != null && FeedConsumptionYesterdayProperty.NumericValue != null)
                WfrOtherInfo.FeedConsumptionDiff = FeedConsumptionTodayProperty.SafeNumericValue - FeedConsumptionYesterdayProperty.SafeNumericValue;
            else
                WfrOtherInfo.FeedConsumptionDiff = null;

            if (WaterConsumptionTodayProperty.NumericValue != null && WaterConsumptionYesterdayProperty.NumericValue != null)
                WfrOtherInfo.WaterConsumptionDiff = WaterConsumptionTodayProperty.SafeNumericValue - WaterConsumptionYesterdayProperty.SafeNumericValue;
            else
                WfrOtherInfo.WaterConsumptionDiff = null;

            // These read the diffs from WfrOtherInfo, so they have to be initialized after the
            // diffs above are written.
            var FeedConsumptionDiffProperty = new FeedConsumptionDiffProperty(appSettings);
            var WaterConsumptionDiffProperty = new WaterConsumptionDiffProperty(appSettings);

            FeedConsumptionDiffProperty.Obj = WfrOtherInfo;
            FeedConsumptionDiffProperty.Initialize();

            WaterConsumptionDiffProperty.Obj = WfrOtherInfo;
            WaterConsumptionDiffProperty.Initialize();

            // Also reads WfrOtherInfo. This and WaterFeedRatioProperty are kept on the entry,
            // while the other property objects exist only to produce the texts below.
            WfrDurationProperty = new WfrDurationProperty();
            WfrDurationProperty.Obj = WfrOtherInfo;
            WfrDurationProperty.Initialize();

            // Texts are taken last, once every property they depend on has been initialized.
            WaterConsumptionTodayText = WaterConsumptionTodayProperty.GetDisplay();
            WaterConsumptionYesterdayText = WaterConsumptionYesterdayProperty.GetDisplay();
            WaterConsumptionDiffText = WaterConsumptionDiffProperty.GetDisplay();

            FeedConsumptionTodayText = FeedConsumptionTodayProperty.GetDisplay();
            FeedConsumptionYesterdayText = FeedConsumptionYesterdayProperty.GetDisplay();
            FeedConsumptionDiffText = FeedConsumptionDiffProperty.GetDisplay();
        }

        /// <summary>
        /// Each subclass decides which of its own flags mark the entry as having an error.
        /// </summary>
        public abstract bool HasError { get; }
    }

    #region Houses Data for Broiler

    /// <summary>
    /// Represents a type of Turkey Broiler house showing the current Total Fcr and Week Fcr
    /// </summary>
    public class HousesPortraitDataTurkeyBroiler : HousesPortraitDataBase
    {
        [DataMember]
        public GraphData TotalFcrGraph { get; set; }

        [DataMember]
        public bool IsTotalFcrError { get; set; }

        [DataMember]
        public GraphData WeekFcrGraph { get; set; }

        [DataMember]
        public bool IsWeekFcrError { get; set; }

        /// <summary>
        /// True when either FCR graph is flagged.
        /// </summary>
        public override bool HasError => IsTotalFcrError || IsWeekFcrError;
    }

    /// <summary>
    /// A base class for broiler house types
    /// </summary>
    public class HousesPortraitDataBroilerBase : HousesPortraitDataBase
    {
        [DataMember]
        public MILEZO.Shared.Production.Pef.PefData PefData;
        [DataMember]
        public PefOtherInfo PefOtherInfo;

        [DataMember]
        public bool PefAvailable { get; set; }

        [DataMember]
        public GraphData TotalPefGraph { get; set; }

        [DataMember]
        public GraphData TotalFcrGraph { get; set; }

        [DataMember]
        public bool IsTotalFcrError { get; set; }

        [DataMember]
        public string PefNotAvailableText { get; set; }

        [DataMember]
        public string LiveabilityText { get; set; }

        [DataMember]
        public string WeightText { get; set; }

        [DataMember]
        public string MoveOutAgeText { get; set; }

        [DataMember]
        public string FcrText { get; set; }

        [DataMember]
        public string PefAvailableDateText { get; set; }

        [DataMember]
        public string PefDurationText { get; set; }

        /// <summary>
        /// Only the total FCR flag counts here; PefAvailable and the PEF texts do not affect it.
        /// </summary>
        public override bool HasError => IsTotalFcrError;

        /// <summary>
        /// Stores both objects as given, then builds the PEF texts, which need PefData and
        /// PefOtherInfo already set.
        /// </summary>
        public void SetPef(Shared.Production.Pef.PefData pefInfo, PefOtherInfo pefOtherInfo, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
        {
            PefData = pefInfo;
            PefOtherInfo = pefOtherInfo;

            InitPefProperties(appSettings, farmTimeZoneHelper);
        }


        public void InitPefProperties(ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
        {
            // These five properties all read the same PefData object, while the date and duration
            // properties below read PefOtherInfo.
            var liveabilityProperty = new Property.Pef.LiveabilityProperty();
            var weightProperty = new Property.Pef.WeightProperty();
            var ageProperty = new Property.Pef.AgeProperty();
            var fcrProperty = new Property.Pef.FcrProperty();
            var pefRatioProperty = new Property.Pef.PefRatioProperty();

            liveabilityProperty.Obj = PefData;
            weightProperty.Obj = PefData;
            ageProperty.Obj = PefData;
            fcrProperty.Obj = PefData;
            pefRatioProperty.Obj = PefData;

            liveabilityProperty.Initialize();
            weightProperty.Initialize();
            ageProperty.Initialize();
            fcrProperty.Initialize();
            pefRatioProperty.Initialize();

            // The available-date property also takes IsBFNIntegrated, so that flag must be set
            // before this runs; both date properties use the farm time-zone helper.
            var PefAvailableDateProperty = new Property.Pef.Other.PefAvailableDateProperty(IsBFNIntegrated, farmTimeZoneHelper);
            var PefDurationProperty = new Property.Pef.Other.PefDurationProperty(farmTimeZoneHelper);

            PefAvailableDateProperty.Obj = PefOtherInfo;
            PefAvailableDateProperty.Initialize();
            PefDurationProperty.Obj = PefOtherInfo;
            PefDurationProperty.Initialize();

            // Display texts are taken after all properties have been initialized.
            LiveabilityText = liveabilityProperty.GetDisplay();
            WeightText = weightProperty.GetDisplay();
            MoveOutAgeText = ageProperty.GetDisplay();
            FcrText = fcrProperty.GetDisplay();
            PefAvailableDateText = PefAvailableDateProperty.GetDisplay();
            PefDurationText = PefDurationProperty.GetDisplay();
        }
    }

    /// <summary>
    /// Represents a type of chicken broiler house
    /// </summary>
    public class HousesPortraitDataChickenBroiler : HousesPortraitDataBroilerBase
    { }

    /// <summary>
    /// Represents a type of duck broiler house
    /// </summary>
    public class HousesPortraitDataDuckBroiler : HousesPortraitDataBroilerBase
    { }

    #endregion

    #region Houses data for Layer Commercial

    /// <summary>
    /// Represents a type of Layer Commercial house
    /// </summary>
    public class HousesPortraitDataLayerCommercial : HousesPortraitDataBase
    {
        /// <summary>
        /// Never reports an error, since this type has no error flags.
        /// </summary>
        public override bool HasError => false;

        // Chart 1
        public string Chart1Title { get; set; }
        /// <summary>
        /// Each chart keeps its own minimum and maximum next to the values drawn in it; these
        /// properties carry no DataMember attribute and nothing here computes them.
        /// </summary>
        public decimal Chart1Min { get; set; }
        public decimal Chart1Max { get; set; }
        public decimal EggClassA { get; set; }
        public decimal EggClassB { get; set; }

        // Chart 2
        public string Chart2Title { get; set; }
        public decimal Chart2Min { get; set; }
        public decimal Chart2Max { get; set; }
        public decimal LayingRateActual { get; set; }
        public decimal LayingRateAim { get; set; }

        // Chart 3
        public string Chart3Title { get; set; }
        public decimal Chart3Min { get; set; }
        public decimal Chart3Max { get; set; }
        public decimal EggProductionHenAlive { get; set; }
        public decimal EggProductionHenAliveAim { get; set; }
        public decimal EggProductionHenHouse { get; set; }
        public decimal EggProductionHenHouseAim { get; set; }
    }
    #endregion
    #region Pef Info

    /// <summary>
    /// Nullable long values for the PEF available, start and end dates, read by the date and
    /// duration properties in InitPefProperties.
    /// </summary>
    public class PefOtherInfo
    {
        [DataMember]
        public long? PefAvailableDate { get; set; }

        [DataMember]
        public long? PefStartDate { get; set; }

        [DataMember]
        public long? PefEndDate { get; set; }
    }

    #endregion
}
