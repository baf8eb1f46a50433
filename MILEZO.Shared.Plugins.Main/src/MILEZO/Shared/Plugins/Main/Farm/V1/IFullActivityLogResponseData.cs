/*
 * Activity log entry tagged with an ActivityCategoryType. Its Id, RelatedId and ResourceId are
 * strings rather than Guids, and it carries obsolete and deleted flags.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IFullActivityLogResponseData: IBaseResponseData
    {
        Guid FarmId { get; set; }
        ActivityCategoryType CategoryType { get; set; }
        string ResourceId { get; set; }
        string Id { get; set; }
        string RelatedId { get; set; }
        string Name { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
