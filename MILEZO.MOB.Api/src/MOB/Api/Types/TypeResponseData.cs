/*
 * Holds the single name returned by the type endpoint.
 */
using MILEZO.Shared.Core.Data.Type;

namespace MILEZO.MOB.Api.Types
{
    public class TypeResponseData : ITypeResponseData
    {
        public string Name { get; set; }
    }
}
