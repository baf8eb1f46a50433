using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    /// <summary>
    /// Base list query with sync and paging fields. A null field is left out of the query.
    /// </summary>
    public class GetObjsParam : QueryParam
    {
        /// <summary>
        /// Needed when modifiedTime not zero
        /// </summary>
        [HttpQueryParam("isDeleted")]
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Timestamp of last modify time of client.
        /// </summary>
        [HttpQueryParam("lastUpdated")]
        public long? LastUpdated { get; set; }

        [HttpQueryParam("pageIndex")]
        public int? PageIndex { get; set; }

        /// <summary>
        /// Page size
        /// </summary>
        [HttpQueryParam("pageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        /// Return total count from other routines instead of list
        /// </summary>
        [HttpQueryParam("showTotal")]
        public bool? ShowTotal { get; set; }

        /// <summary>
        /// Each subclass must override Clone and FillParam; otherwise a clone loses that subclass's
        /// fields.
        /// </summary>
        public override QueryParam Clone()
        {
            var result = new GetObjsParam();
            this.FillParam(result);
            return result;
        }

        /// <summary>
        /// The type check lets a subclass instance pass through here and still get these fields.
        /// </summary>
        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
            
            if (obj is GetObjsParam reqParam)
            {
                reqParam.IsDeleted = IsDeleted;
                reqParam.LastUpdated = LastUpdated;
                reqParam.PageIndex = PageIndex;
                reqParam.PageSize = PageSize;
                reqParam.ShowTotal = ShowTotal;
            }     
        }
    }
}
