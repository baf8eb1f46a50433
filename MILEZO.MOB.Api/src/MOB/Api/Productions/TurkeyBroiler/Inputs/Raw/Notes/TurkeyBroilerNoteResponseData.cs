/*
 * A turkey note as returned by the server: its text, location, farm and activity tick, with audit
 * and deletion values held by BaseResponseDto and reached through the explicit interface members
 * below.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Note;
using MILEZO.Shared.Production.Note;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public class TurkeyBroilerNoteResponseData : BaseResponseDto, INoteResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }

        public string Note { get; set; }
        public long ActivityTick { get; set; }

        bool INoteResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
