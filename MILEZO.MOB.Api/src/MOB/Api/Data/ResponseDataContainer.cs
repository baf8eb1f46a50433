/*
 * Wraps one page of list results together with its paging counters and a last-updated time.
 */
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Api.Data
{
    public class ResponseDataContainer<T> : IPaginationResponseData<T>
    {
        public ResponseDataContainer()
        {
            // Items starts as an empty list, so a container whose items are never assigned
            // enumerates as empty rather than null.
            Items = new List<T>();
        }

        public IEnumerable<T> Items { set; get; }

        public long LastUpdatedTime { set; get; }

        /// <summary>
        /// The paging values are nullable and stay null unless set.
        /// </summary>
        public int? PageIndex { set; get; }
        public int? PageCount { set; get; }
        public int? TotalCount { set; get; }
    }
}
