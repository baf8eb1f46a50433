/*
 * Holds one day's overview card: message texts, a move-in button flag, the batch day and its date
 * ticks, flags for today, notes, reminders and editing, header bird counts and icons, and the
 * day's daily input rows.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionsOverviewDayCardModel
    {
        /// <summary>
        /// Starts as an empty list, so rows can be added without a null check.
        /// </summary>
        public List<ProductionsOverviewDailyInputModel> DailyInputs { get; set; } = new List<ProductionsOverviewDailyInputModel>();

        public string MainMessage { get; set; }
        public string DetailMesage { get; set; }
        public bool ShowMoveInButton { get; set; }

        // Data
        public int BatchDay { get; set; }
        /// <summary>
        /// Kept as ticks (a long), not as a date value.
        /// </summary>
        public long CurrentDateTick { get; set; }
        public bool IsToday { get; set; }
        public bool HasNote { get; set; }
        public bool HasReminder { get; set; }
        /// <summary>
        /// Kept separate from HasReminder: a card can have a reminder while access to it is off.
        /// </summary>
        public bool HasReminderAccess { get; set; }
        public bool Editable { get; set; }

        // Inputs on header
        public string NumberOfBirds1 { get; set; }
        public string NumberOfBirds2 { get; set; }
        public string ProductionIcon { get; set; }
        public string NoteIcon { get; set; }
        public string ReminderIcon { get; set; }
        public string BirdIcon1 { get; set; }
        public string BirdIcon2 { get; set; }
    }
}
