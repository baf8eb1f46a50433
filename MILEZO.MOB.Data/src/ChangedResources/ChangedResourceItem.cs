/*
 * Names one resource within a context, together with the time it was last updated, as exchanged
 * with the server.
 */
namespace MILEZO.MOB.Data.ChangedResources
{
    public class ChangedResourceItem
    {
        // State

        public string ContextId { get; set; }
        
        public string Name { get; set; }

        public long LastUpdated { get; set; } // ticks https://msdn.microsoft.com/en-us/library/system.datetime.ticks(v=vs.110).aspx

        /// <summary>
        /// A zero timestamp, which is the default from the parameterless constructor, marks the
        /// resource as needing refreshed data.
        /// </summary>
        public bool NeedRefreshData => LastUpdated == 0;

        public ChangedResourceItem() { }

        public ChangedResourceItem(string contextId, string name, long lastUpdated)
        {
            ContextId = contextId;
            Name = name;
            LastUpdated = lastUpdated;
        }
    }
}
