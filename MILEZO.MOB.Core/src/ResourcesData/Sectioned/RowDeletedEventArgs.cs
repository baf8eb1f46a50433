/*
 * Event data for SectionedData.RowDeleted: the deleted item's section and row index and its flat
 * display position.
 */
using System;

namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
    public class RowDeletedEventArgs : EventArgs
    {
        /// <summary>
        /// Position of RowDeleted.
        /// </summary>
        public SectionedIndex SectionedIndex { get; set; }

        public int FlatRowPosition { get; set; }
    }

}
