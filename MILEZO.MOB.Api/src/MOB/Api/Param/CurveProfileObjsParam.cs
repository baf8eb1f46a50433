/*
 * List filter for curve profiles: farm filter plus an isAuto flag, copied through the Clone and
 * FillParam chain.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class CurveProfileObjsParam : GetFarmObjsParam
    {
        /// <summary>
        /// A plain bool is never null, so ToDict always sends isAuto, as "False" when unset.
        /// </summary>
        [HttpQueryParam("isAuto")]
        public bool IsAuto { get; set; }

        public override QueryParam Clone()
        {
            var result = new CurveProfileObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            if (obj is CurveProfileObjsParam reqParam)
            {
                reqParam.IsAuto = IsAuto;
            }
        }
    }
}
