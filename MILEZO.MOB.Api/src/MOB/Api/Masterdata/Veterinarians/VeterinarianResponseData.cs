/*
 * Response data for a veterinarian, holding its farm link, address and contact fields on top of
 * the IsDeleted, Ctime, Mtime, Cby and Mby members inherited from BaseResponseDto.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Veterinarian.V1;

namespace MILEZO.MOB.Api.Masterdata.Veterinarians
{
    public class VeterinarianResponseData : BaseResponseDto, IVeterinarianResponseData
    {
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

        /// <summary>
        /// The explicit interface members forward to the inherited base properties, so reading or
        /// writing them through IVeterinarianResponseData or IBaseResponseData touches the same
        /// values as the class.
        /// </summary>
        bool IVeterinarianResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
