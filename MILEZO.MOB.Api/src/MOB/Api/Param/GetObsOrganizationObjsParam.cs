/*
 * Organization filter plus isObsolete; the chain QueryParam, GetObjsParam,
 * GetOrganizationObjsParam, this class is copied level by level in FillParam.
 */
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Param
{
    public class GetObsOrganizationObjsParam : GetOrganizationObjsParam, IGetObsoleteObjsParam
    {
        /// <summary>
        /// v-organization.isObsolete filter
        /// default null; return all if null
        /// </summary>
        [HttpQueryParam("isObsolete")]
        public bool? IsObsolete { get; set; }

        public override QueryParam Clone()
        {
            var result = new GetObsOrganizationObjsParam();
            this.FillParam(result);
            return result;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // Each level checks its own type, so cloning into a GetOrganizationObjsParam would
            // drop IsObsolete but keep organizationId and paging.
            if (obj is GetObsOrganizationObjsParam reqParam)
            {
                reqParam.IsObsolete = IsObsolete;
            }
        }
    }
}
