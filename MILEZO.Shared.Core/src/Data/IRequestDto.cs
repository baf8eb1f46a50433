namespace MILEZO.Shared.Core.Data
{
    using MILEZO.Shared.Core.Enums;
    using System;

    /// <summary>
    /// Base contract for inputs recorded on a device.
    /// </summary>
    public interface IRequestDto
    {
        /// <summary>
        /// if mobile has ability to issue request to another mobile, i.e. farmbookpro room sensing,
        /// the origin id will specify the original device id.
        /// for processed entries this id is traceable, and not accessible for edit
        /// </summary>
        Guid OriginId { get; set; }

        /// <summary>
        /// event tick is the time the event occured, i.e. the birds wher moved in, the feed was delivered
        /// </summary>
        long EventTick { get; set; }

        /// <summary>
        /// the time the device where acquire the event, i.e. the days, where the internet connection was broken,
        /// or a device was broken. When this event will be acquired.
        /// </summary>
        long AcquisitionTick { get; set; }

        /// <summary>
        /// Set to true to mark an entry as deleted.
        /// </summary>
        bool IsDeleted { get; set; }
    }
}
