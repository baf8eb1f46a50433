/*
 * Feed supplier row as the server returns it, adding Id, Name and Address to BaseResponseDto.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.MOB.Api.FeedOrders.FMSuppliers
{
    public class FMSupplierResponseData : BaseResponseDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
