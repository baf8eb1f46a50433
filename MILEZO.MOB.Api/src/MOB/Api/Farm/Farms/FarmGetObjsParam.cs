/*
 * Extends the shared list filter with an organization id, tagged with the query name
 * organizationId.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Farms
{
    public class FarmGetObjsParam : GetObjsParam
    {
        #region Property
        #region HTTP Method Query
        [HttpQueryParam("organizationId")]
        public string OrgId { get; set; }
        #endregion
        #endregion

        #region Method
        public override QueryParam Clone()
        {
            var param = new FarmGetObjsParam();
            this.FillParam(param);
            return param;
        }

        /// <summary>
        /// Base fields are copied first, then OrgId when the target is this type. A field left out
        /// here would be missing from every Clone.
        /// </summary>
        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            if (obj is FarmGetObjsParam param)
            {
                param.OrgId = OrgId;
            }
        }
        #endregion
    }
}
