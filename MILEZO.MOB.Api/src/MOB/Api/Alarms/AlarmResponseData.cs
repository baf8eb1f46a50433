/*
 * Data object for one alarm returned by the server. Unlike the request type, identity, group,
 * code, category, type, state and source are non-nullable here. Location and the three tick values
 * stay optional. Explicit interface members forward deletion and audit fields to the members
 * inherited from BaseResponseDto, so one value serves both views.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1;

namespace MILEZO.MOB.Api.Alarms
{
    public class AlarmResponseData : 
        BaseResponseDto, IAlarmResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        /// <summary>
        /// Nullable, so code that reads Where or the house, section and pen names must not assume a
        /// location is set.
        /// </summary>
        public Guid? LocationId { get; set; }

        public string Where { get; set; }

        public LocationType? LocationType { get; set; }

        public string HouseName { get; set; }

        public string SectionName { get; set; }

        public string PenName { get; set; }

        public int Group { get; set; }

        public int Code { get; set; }

        public AlarmCategory Category { get; set; }

        public string CategoryName { get; set; }

        public AlarmType Type { get; set; }

        public AlarmState State { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A tick stays null until that state change happens, so readers must check it before using
        /// it.
        /// </summary>
        public long? ActivatedTick { get; set; }

        public long? DeactivatedTick { get; set; }

        public long? AcknowledgedTick { get; set; }

        public string ParameterVal { get; set; }

        public string ParameterStr { get; set; }

        public SourceType SourceType { get; set; }

        #region IAlarmResponseDto Implementation

        /// <summary>
        /// Forwards to the inherited IsDeleted rather than keeping its own flag.
        /// </summary>
        bool IAlarmResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        #endregion

        #region IBaseResponseData Implementation

        /// <summary>
        /// The four audit members below forward in the same way, so setting them through the
        /// interface changes the inherited values.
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

        #endregion
    }
}
