/*
 * Adds an organizationId filter to GetObjsParam; GetObsOrganizationObjsParam extends it with an
 * obsolete flag.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class GetOrganizationObjsParam : GetObjsParam
    {
        /// <summary>
        /// v-organization.pid filter
        /// </summary>
        [HttpQueryParam("organizationId")]
        public string OrganizationId { get; set; }

        /// <summary>
        /// Must be overridden in each subclass, since this Clone builds a GetOrganizationObjsParam
        /// and a subclass's own fields would be lost.
        /// </summary>
        public override QueryParam Clone()
        {
            var result = new GetOrganizationObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
            
            if (obj is GetOrganizationObjsParam reqParam)
            {
                reqParam.OrganizationId = this.OrganizationId;
            }
        }
    }
}
