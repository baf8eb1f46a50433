/*
 * Carries one production's overview: its production data, current and total batch days, day cards
 * keyed by integer, and light program text.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.Shared.Core.Enums;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionsOverviewData
    {
        public ProductionData ProdData { get; set; }
        public int CurrentDayIndex
        {
            get
            {
                // Computed as CurrentBatchDay minus RootBatchDay and clamped at zero. For example,
                // 10 and 3 give 7, while 2 and 3 give 0. A null ProdData gives 0.
                var index = ProdData != null ? CurrentBatchDay - ProdData.RootBatchDay : 0;
                return index >= 0 ? index : 0;
            }
        }
        public int CurrentBatchDay { get; set; }
        public int BatchDayCount { get; set; }
        /// <summary>
        /// Created in the constructor and settable only inside the class, so callers can add cards
        /// without a null check.
        /// </summary>
        public Dictionary<int, ProductionsOverviewDayCardModel> DayCards { get; private set; }
        /// <summary>
        /// True only for a LayerCommercial production with non-empty LightInfo.
        /// </summary>
        public bool SupportedLightProgram => ProdData != null && ProdData.ProductionType == ProductionType.LayerCommercial && !string.IsNullOrEmpty(LightInfo);
        public string LightInfo { get; set; }

        public ProductionsOverviewData()
        {
            DayCards = new Dictionary<int, ProductionsOverviewDayCardModel>();
        }
    }
}
