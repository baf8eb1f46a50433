/*
 * Farm filter with an isObsolete flag, fulfilling IGetObsoleteObjsParam; cloning copies
 * GetObjsParam fields, then farmId, then IsObsolete.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class GetObsFarmObjsParam : GetFarmObjsParam, IGetObsoleteObjsParam
    {
        /// <summary>
        /// Null leaves isObsolete off the query, so no obsolete filtering is requested.
        /// </summary>
        [HttpQueryParam("isObsolete")]
        public bool? IsObsolete { get; set; }

        public override QueryParam Clone()
        {
            var result = new GetObsFarmObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            if (obj is GetObsFarmObjsParam reqParam)
            {
                reqParam.IsObsolete = IsObsolete;
            }
        }
    }
}
