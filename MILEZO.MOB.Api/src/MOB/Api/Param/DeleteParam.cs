/*
 * Query for a delete call, carrying only mtime; it derives straight from QueryParam, so no paging
 * or farm filters come along.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class DeleteParam : QueryParam
    {
        /// <summary>
        /// mtime; mtime of resource server
        /// </summary>
        [HttpQueryParam("mtime")]
        public long? ModifiedTime { get; set; }

        public override QueryParam Clone()
        {
            var result = new DeleteParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
            
            // With ModifiedTime null, ToDict sends no query parameters at all.
            if (obj is DeleteParam reqParam)
            {
                reqParam.ModifiedTime = ModifiedTime;
            }
        }
    }
}
