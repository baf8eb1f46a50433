/*
 * Read-only auth error body whose two properties carry the Json.NET names error and
 * error_description.
 */
using Newtonsoft.Json;

namespace MILEZO.Shared.Core.Error
{
    public interface IAuthErrorResponseData
    {
        [JsonProperty(PropertyName = "error")]
        string Error { get; }

        [JsonProperty(PropertyName = "error_description")]
        string ErrorDescription { get; }
    }
}
