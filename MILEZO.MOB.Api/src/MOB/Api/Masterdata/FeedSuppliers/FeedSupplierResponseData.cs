/*
 * Server record of a farm's feed supplier with address, contact and feed order settings, also
 * readable through IFeedSupplierResponseData.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.FeedSupplier.V1;

namespace MILEZO.MOB.Api.Masterdata.FeedSuppliers
{
    /// <summary>
    /// Feed supplier of a farm; FMSupplierId links it to a feed management supplier when feed
    /// orders are enabled.
    /// </summary>
    public class FeedSupplierResponseData : BaseResponseDto, IFeedSupplierResponseData
    {
        /// <summary>
        /// Id and FarmId are always set here, while the request leaves them nullable.
        /// </summary>
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }

        public string Name { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }

        public string ContactPerson { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }

        public Guid? FMSupplierId { get; set; }
        public string CustomerNumber { get; set; }
        public string CooperativeNumber { get; set; }
        /// <summary>
        /// SelfProduced, EnableFeedOrder and AutoAccept are plain bools, so an unset flag reads as
        /// false rather than null as in the request.
        /// </summary>
        public bool SelfProduced { get; set; }
        public bool EnableFeedOrder { get; set; }
        public string FarmNumber { get; set; }
        /// <summary>
        /// The order limits stay nullable, so a missing limit stays distinct from a limit of zero.
        /// </summary>
        public decimal? MinOrderAmount { get; set; }
        public decimal? MaxOrderAmount { get; set; }
        public bool AutoAccept { get; set; }

        /// <summary>
        /// These explicit interface members forward to the inherited BaseResponseDto properties, so
        /// IsDeleted, Ctime, Mtime, Cby and Mby read and write the same values through the
        /// interface or the class.
        /// </summary>
        bool IFeedSupplierResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
