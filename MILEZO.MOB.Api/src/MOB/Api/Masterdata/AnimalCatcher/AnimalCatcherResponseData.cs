/*
 * Holds an animal catcher as the server returns it, with non-nullable Id and FarmId, the same
 * address and contact strings as the request, and audit values inherited from BaseResponseDto.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.AnimalCatcher.V1;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Api.Masterdata.AnimalCatcher
{
    public class AnimalCatcherResponseData : BaseResponseDto, IAnimalCatcherResponseData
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
        /// These explicit interface members have no storage of their own: reading or writing them
        /// through IAnimalCatcherResponseData or IBaseResponseData goes to the inherited
        /// BaseResponseDto property, so both views always show the same value.
        /// </summary>
        bool IAnimalCatcherResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
