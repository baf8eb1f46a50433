/*
 * Holds the display fields for one daily input record: its id, labels, icon, and RecordType.
 */
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class DailyInputRecordData
    {
        #region Properties

        public string DailyInputID
        {
            get;
            set;
        }

        public string MainLabel
        {
            get;
            set;
        }

        public string DetailLabel
        {
            get;
            set;
        }

        public string LeftIcon
        {
            get;
            set;
        }

        public string RightLabel
        {
            get;
            set;
        }

        public RecordType Type
        {
            get;
            set;
        }

        #endregion
    }
}
