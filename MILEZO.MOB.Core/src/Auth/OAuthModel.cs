/*
 * Holder for a token response, with issue and expiry times kept as ticks.
 */
namespace MILEZO.MOB.Core.Auth
{
  public class OAuthModel
  {
    public string AccessToken { get; set; }
    public string TokenType { get; set; }
    public string ExpiresIn { get; set; }
    public string RefreshToken { get; set; }
    public long TokenIssued { get; set; }
    public long TokenExpires { get; set; }
  }
}
