/*
 * Groups daily input records for display under one category label.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class DailyInputRecordCategory
    {
        #region Properties

        public string Category { get; set; }

        public List<DailyInputRecordData> Datas { get; set; }
        #endregion


        #region Constructors

        /// <summary>
        /// Starts Datas as an empty list so records can be added straight away.
        /// </summary>
        public DailyInputRecordCategory()
        {
            Datas = new List<DailyInputRecordData>();
        }

        #endregion
    }
}
