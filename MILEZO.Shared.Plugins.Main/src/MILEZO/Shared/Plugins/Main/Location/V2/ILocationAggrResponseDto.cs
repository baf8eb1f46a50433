/*
 * Base for the per-location aggregate responses in this namespace; it has the same members as the
 * V1 base, except that Id is a string rather than a Guid.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationAggrResponseDto
    {
        string Id { get; set; }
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
