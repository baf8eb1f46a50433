/*
 * Posts a list of resource names with their last-update ticks and receives, for each context, the
 * names and ticks of resources that changed.
 */
using MILEZO.MOB.Api.Data;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.ChangedResources
{
	public class ChangedResourceApi : BaseMilezoApi
	{
		public override string ReqUri => "changedresources";

		public ChangedResourceApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
			// Version 2 matches the V2 contract of the changed-resource data types.
			this.Version = 2;
		}

		/// <summary>
		/// Sends the whole list in a single post and returns the list from the reply.
		/// </summary>
		public System.Threading.Tasks.Task<ApiEventArgs<List<ChangedResourceResponseData>>> Post(List<ChangedResourceRequestData> data, HttpConfig config, System.Threading.CancellationToken ct) => base.ExecutePost<List<ChangedResourceRequestData>, List<ChangedResourceResponseData>>(data, config, ct);
	}
}
