/*
 * Inherits all supplier metadata unchanged, and any override added here affects only this version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Supplier.V1
{
    public class SupplierObjectInfoV1 : SupplierObjectInfo
    {
    }
}
