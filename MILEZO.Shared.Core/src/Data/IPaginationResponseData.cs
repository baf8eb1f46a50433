namespace MILEZO.Shared.Core.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// contains paginatied data and meta information for the last sync
    /// </summary>
    public interface IPaginationResponseData<T>
    {
        /// <summary>
        /// Items can be an empty sequence on a page with no entries.
        /// </summary>
        IEnumerable<T> Items { get; set; }

        /// <summary>
        /// Pass this back on the next sync to fetch only what changed.
        /// </summary>
        long LastUpdatedTime { get; set; }

        /// <summary>
        /// The paging fields are nullable and may be absent when the result is not paged.
        /// </summary>
        int? PageIndex { get; set; }

        int? PageCount { get; set; }

        int? TotalCount { get; set; }
    }
}
