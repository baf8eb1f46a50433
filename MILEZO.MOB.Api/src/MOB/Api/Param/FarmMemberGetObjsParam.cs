/*
 * Farm member list filter: farm filter plus organization and organization-user ids, sent as
 * organizationId and orgUserId; null ids are left off the query.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class FarmMemberGetObjsParam : GetFarmObjsParam
    {
        [HttpQueryParam("organizationId")]
        public string OrgId { get; set; }

        /// <summary>
        /// Organization User Id
        /// </summary>
        [HttpQueryParam("orgUserId")]
        public string OrgUserId { get; set; }
        public override QueryParam Clone()
        {
            var result = new FarmMemberGetObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
            
            // Both ids are strings, so the clone shares the same instances, which is harmless
            // because strings are immutable.
            if (obj is FarmMemberGetObjsParam reqParam)
            {
                reqParam.OrgId = this.OrgId;
                reqParam.OrgUserId = this.OrgUserId;
            }
        }
    }
}
