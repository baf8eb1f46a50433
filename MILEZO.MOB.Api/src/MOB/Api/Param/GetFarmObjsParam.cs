/*
 * Adds a farmId filter to GetObjsParam; the order, farm member and curve profile filters build on
 * it.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class GetFarmObjsParam : GetObjsParam
    {
        /// <summary>
        /// Filter by farm id
        /// </summary>
        [HttpQueryParam("farmId")]
        public string FarmId { get; set; }

        public override QueryParam Clone()
        {
            var result = new GetFarmObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
 
            // The type check lets subclasses reuse this step; a GetObjsParam target gets only the
            // base fields.
            if (obj is GetFarmObjsParam reqParam)
            {
                reqParam.FarmId = this.FarmId;
            }
        }
    }
}
