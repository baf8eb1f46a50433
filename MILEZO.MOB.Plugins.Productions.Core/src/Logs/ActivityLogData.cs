/*
 * Holds one activity log entry as display text, with its date preformatted; the activity log
 * controller fills every field except Info2.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.Logs
{
    public class ActivityLogData
    {
        public string Id { get; set; }
        public string ObjId { get; set; }
        public int CategoryType { get; set; }
        public string ResourceId { get; set; }
        public string Name { get; set; }
        public string Date { get; set; }
        public string Info1 { get; set; }
        public string Info2 { get; set; }
    }
}
