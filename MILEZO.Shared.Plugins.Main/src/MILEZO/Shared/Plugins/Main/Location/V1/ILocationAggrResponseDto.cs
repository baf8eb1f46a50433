/*
 * Base for the per-location aggregate responses in this namespace, holding ItemCount over a
 * FromTick to ToTick range plus Ctime and Mtime; Id is a Guid, whereas the V2 base uses a string.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationAggrResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        int ItemCount { get; set; }        
        long FromTick { get; set; }
        long ToTick { get; set; }
        bool IsDeleted { get; set; }
        long Ctime { get; set; }
        long Mtime { get; set; }
    }
}
