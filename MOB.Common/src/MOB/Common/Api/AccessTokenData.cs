/*
 * Holds one settable string property that carries an access token.
 */
namespace MOB.Common.Api
{
    public class AccessTokenData
    {
        public string AccessToken { get; set; }
    }
}
