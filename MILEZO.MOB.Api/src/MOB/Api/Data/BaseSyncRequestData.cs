/*
 * Base for request bodies that carry optional creation and modification times; both stay null
 * unless a caller sets them.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Api.Data
{
    public abstract class BaseSyncRequestData: IBaseSyncRequestData
    {
        protected BaseSyncRequestData()
        {
            
        }

        public long? Ctime { set; get; }
        public long? Mtime { set; get; }
    }
}
