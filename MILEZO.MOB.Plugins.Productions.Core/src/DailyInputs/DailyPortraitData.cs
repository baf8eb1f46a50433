/*
 * Wraps a data object for the portrait view together with an IsMaxReach flag.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class DailyPortraitData<T> where T : new()
    {
        public bool IsMaxReach { get; set; }

        public T Data { get; set; }

        /// <summary>
        /// The new() constraint lets the constructor create Data, so Data is never null at the
        /// start.
        /// </summary>
        public DailyPortraitData()
        {
            Data = new T();
        }
    }
}
