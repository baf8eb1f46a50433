/*
 * One query item: a resource name and optional context with the tick of the client's last update.
 */
using MILEZO.Shared.Plugins.Main.ChangedResource.V2;
using System;

namespace MILEZO.MOB.Api.ChangedResources
{
	public class ChangedResourceRequestData : IResourceItemRequestData
	{
		public Guid? ContextId { get; set; }
		public string Name { get; set; }
		public long LastUpdated { get; set; }
	}
}
