using MILEZO.MOB.Data.Model;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait
{
    /// <summary>
    /// View data for one egg count entry screen: the model with its properties plus the settings
    /// that decide visibility and locking.
    /// </summary>
    public class EggCountData<T>
        where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        /// <summary>
        /// True when the day's entry limit is reached; all properties are then read-only.
        /// </summary>
        public bool IsMaxReach { get; set; }

        public List<string> HideEggClassificationMetadataIds { get; set; }
        /// <summary>
        /// Goal egg count for today
        /// </summary>
        public decimal? AimForToday { get; set; }
        /// <summary>
        /// Equipment type of the location, if any
        /// </summary>
        public int? EquipmentType { get; set; }

        /// <summary>
        /// Both collections start non-null, so the hide list is safe to query even when settings
        /// give nothing.
        /// </summary>
        public EggCountData()
        {
            ModelData = new ModelData<T>();
            HideEggClassificationMetadataIds = new List<string>();
        }
    }
}
