/*
 * Gives the localized text for invoice categories passed as integers, but only for the
 * infrastructure group; every other category reaches the default and yields an empty string.
 */
using MILEZO.Shared.Core.Resources;
namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class InvoiceCategoryResourceResolver
    {
        public static string GetDisplay(int category)
        {
            string returnVal = string.Empty;
            switch ((InvoiceCategory)category)
            {
                // Enum members are named Infrastructure_X while their resource keys drop that
                // group part, so Infrastructure_Gas reads InvoiceCategory_Gas.
                case InvoiceCategory.Infrastructure_Gas:
                    returnVal = Resource.InvoiceCategory_Gas;
                    break;
                case InvoiceCategory.Infrastructure_Internet:
                    returnVal = Resource.InvoiceCategory_Internet;
                    break;
                case InvoiceCategory.Infrastructure_Oil:
                    returnVal = Resource.InvoiceCategory_Oil;
                    break;
                case InvoiceCategory.Infrastructure_Power:
                    returnVal = Resource.InvoiceCategory_Power;
                    break;
                case InvoiceCategory.Infrastructure_Water:
                    returnVal = Resource.InvoiceCategory_Water;
                    break;
                default:
                    returnVal = string.Empty;
                    break;
            }
            return returnVal;
        }
    }
}
