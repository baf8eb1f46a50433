/*
 * Filter for location activity lists: farm, location and obsolete filters over GetObjsParam. It
 * declares FarmId itself rather than deriving from GetFarmObjsParam, and implements
 * IGetObsoleteObjsParam through IsObsolete.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class GetLocationObjsParam : GetObjsParam, IGetObsoleteObjsParam
    {
        /// <summary>
        /// Filter by farm id
        /// </summary>
        [HttpQueryParam("farmId")]
        public string FarmId { get; set; }

        /// <summary>
        /// Null omits isObsolete from the query; true or false is sent as "True" or "False".
        /// </summary>
        [HttpQueryParam("isObsolete")]
        public bool? IsObsolete { get; set; }

        [HttpQueryParam("locationId")]
        public string LocationId { get; set; }

        public override QueryParam Clone()
        {
            var result = new GetLocationObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
 
            if (obj is GetLocationObjsParam reqParam)
            {
                reqParam.FarmId = this.FarmId;
                reqParam.IsObsolete = IsObsolete;
                reqParam.LocationId = LocationId;
            }
        }
    }
}
