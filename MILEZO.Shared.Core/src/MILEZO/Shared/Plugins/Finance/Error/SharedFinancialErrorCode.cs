/*
 * Finance error codes numbered 0 to 10 in order; RequiredOrganizationOrFarm is 0, so an unset
 * value of this enum reads as it.
 */
namespace MILEZO.Shared.Plugins.Finance.Error
{
    public enum SharedFinancialErrorCode
    {
        RequiredOrganizationOrFarm = 0,
        InvalidInvoice = 1,
        InvalidCompany = 2,
        InvalidPurchaseItem = 3,
        InvalidServiceItem = 4,
        InvalidInfrastructureItem = 5,
        InvalidSaleItem = 6,
        InvalidResourceName = 7,
        InvalidActivityId = 8,
        InvalidInvoiceCategory = 9,
        InvalidBatchId = 10
    }
}
