/*
 * Carries an OAuth error code and its description through IAuthErrorResponseData.
 */
using MILEZO.Shared.Core.Error;

namespace MILEZO.MOB.Api.OAuth
{
    internal class OAuthError : IAuthErrorResponseData
    {
        public string Error { get; set; }
        public string ErrorDescription { get; set; }
    }
}
