/*
 * Stores a reminder tied to one location and a batch day number, with a text description.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.BatchReminders
{
    public class BatchReminder : BaseFarmModel
    {
        public string LocationId { get; set; }

        public int BatchDay { get; set; }

        public string Description { get; set; }

        public BatchReminder() { }

    }
}
