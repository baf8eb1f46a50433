/*
 * A plain data holder that pairs a nested list of Farm property objects with two string lists and
 * has no logic beyond creating them.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Selection
{
    public class FarmInfo
    {
        public List<List<BaseObjProperty<Farm>>> FarmData { get; set; }
        public List<string> FarmDirtyIdList { get; set; }
        public List<string> FarmHasConnectedBFN { get; set; }

        /// <summary>
        /// Each list starts empty rather than null, so callers can add to it right away.
        /// </summary>
        public FarmInfo()
        {
            this.FarmData = new List<List<BaseObjProperty<Farm>>>();
            this.FarmDirtyIdList = new List<string>();
            this.FarmHasConnectedBFN = new List<string>();
        }
    }
}
