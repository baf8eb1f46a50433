/*
 * Plain data carriers for the productions grid view with no logic of their own. Day cards each
 * hold a list of daily input entries. The result object pairs the production with its current
 * batch day and its grid data set.
 */
using System.Collections.Generic;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.Productions;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView
{
    public class ProductionsGridViewDailyInputModel
    {
        public string MetadataId { get; set; }
        public bool IsGenderBased { get; set; }
        /// <summary>
        /// The members ending in 1 and 2 form two parallel slots, each with its own input flag,
        /// icon and value.
        /// </summary>
        public bool HasUserInput1 { get; set; }
        public bool HasUserInput2 { get; set; }
        public string Icon1 { get; set; }
        public string Icon2 { get; set; }
        public string ActualValue1 { get; set; }
        public string ActualValue2 { get; set; }
    }

    public class ProductionsGridViewDayCardModel
    {
        public int BatchDay { get; set; }
        public bool IsToday { get; set; }
        /// <summary>
        /// Initialised to an empty list so a card with no inputs can be enumerated without a null
        /// check.
        /// </summary>
        public List<ProductionsGridViewDailyInputModel> DailyInputs { get; set; } = new List<ProductionsGridViewDailyInputModel>();
    }

    public class ProductionsGridViewData
    {
        /// <summary>
        /// This is the payload that ProductionsGridViewController.GetGridViewData wraps in its
        /// event args.
        /// </summary>
        public ProductionData ProdData { get; set; }
        public int CurrentBatchDay { get; set; }
        public GridDataSet GridViewData { get; set; }
    }
}
