/*
 * Response for a duck note. The class is declared only with INoteResponseDto, yet it implements
 * IBaseResponseData members explicitly. It forwards those members and the deletion flag to the
 * matching BaseResponseDto properties, so all views of the object share one set of values.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Note;
using MILEZO.Shared.Production.Note;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public class DuckBroilerNoteResponseData : BaseResponseDto, INoteResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public string Note { get; set; }
        public long ActivityTick { get; set; }

        /// <summary>
        /// Forwards to the inherited IsDeleted, so a deletion flag set through INoteResponseDto is
        /// the one the base type reports.
        /// </summary>
        bool INoteResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// The audit timestamps and user IDs below all forward to the same-named inherited
        /// properties and store nothing of their own.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
