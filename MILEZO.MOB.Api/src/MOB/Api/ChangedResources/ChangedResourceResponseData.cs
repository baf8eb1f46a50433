/*
 * One changed resource from the reply, giving its name, optional context and modified tick.
 */
using MILEZO.Shared.Plugins.Main.ChangedResource.V2;
using System;

namespace MILEZO.MOB.Api.ChangedResources
{
	public class ChangedResourceResponseData : IResourceItemResponseData
	{
		public Guid? ContextId { get; set; }
		public string Name { get; set; }
		public long ModifiedTick { get; set; }
	}
}
