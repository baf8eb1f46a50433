/*
 * Response data for an organization: address, contact, RegisterId and CurrencySymbol fields on top
 * of BaseResponseDto. Unlike the masterdata responses, it carries no FarmId, and its non-nullable
 * Id is the only key.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Organization.V1;

namespace MILEZO.MOB.Api.Organization.Organizations
{
    public class OrganizationResponseData : BaseResponseDto, IOrganizationResponseData
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string RegisterId { get; set; }
        public string CurrencySymbol { get; set; }

        /// <summary>
        /// The explicit interface members forward to the inherited base properties, so reading or
        /// writing them through IOrganizationResponseData or IBaseResponseData touches the same
        /// values as the class.
        /// </summary>
        bool IOrganizationResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
