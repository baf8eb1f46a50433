/*
 * Wraps the token API for password sign-in and refresh-token exchange. Both calls send the client
 * id and device details, and they call the endpoint without authentication. A failure becomes a
 * cancelled or error result and leaves stored tokens untouched. On success the response is mapped
 * to OAuthModel and the tokens and their tick times are written into ApplicationSettings in a new
 * writable unit. That unit is committed before the model is returned.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.OAuth;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Auth
{

  /// <summary>
  /// Calls the token endpoint and writes a returned token into ApplicationSettings, which is where
  /// MILEZOAuthService reads it.
  /// </summary>
  public class OAuthApiManager : BaseApiManager
  {
    private readonly OAuthTokenApi mApi;
    private readonly IDeviceManager mDeviceManager;

    public OAuthApiManager(OAuthTokenApi api,
                         IDatabaseService dbService,
                         ApplicationSettings appSettings,
                         IDeviceManager deviceManager,
                         IDataChangedNotifier dataChangedNotifier)
      : base(dbService, appSettings, dataChangedNotifier)
    {
      mApi = api;
      mAppSettings = appSettings;
      mDeviceManager = deviceManager;
    }

    public async Task<MilezoEventArgs<OAuthModel>> GetAccessToken(string userName, string password, CancellationToken ct)
    {

      var config = GetApiConfig(true);
      // The token endpoint is called without authentication; sign-in sets Timeout to 10 while the
      // refresh call keeps the config's value.
      config.NeedAuthentication = false;
      config.Timeout = 10;

      var phoneInfo = GetPhoneInfo();
      var response = await mApi.GetAccessToken(AppConstants.CLIENTID, userName, password, phoneInfo, config, ct);

      if (!response.IsSuccess)
      {
        if (response.IsCancelled)
        {
          // Cancellation is returned as a Cancelled state rather than as error info.
          return new MilezoEventArgs<OAuthModel>(global::MOB.Common.Data.ResultState.Cancelled);
        }
        return new MilezoEventArgs<OAuthModel>(GetErrorInfo(response));
      }

      // Settings are written only after a successful response, and the unit is disposed even if
      // mapping or the write throws.
      using (var writableDb = mDbService.CreateWritable(true))
      {
        var tokenApiModel = response.Data.ToModel();
        UpdateTokenData(writableDb, tokenApiModel);

        var resultArgs = new MilezoEventArgs<OAuthModel>
        {
          Data = tokenApiModel
        };

        // Committed before returning, so a success result means the new token has been committed.
        writableDb.Commit();
        return resultArgs;
      }

    }

    public async Task<MilezoEventArgs<OAuthModel>> RefreshToken(string refreshToken, CancellationToken ct)
    {
      var config = GetApiConfig(true);
      config.NeedAuthentication = false;

      var phoneInfo = GetPhoneInfo();
      // Same flow as sign-in, but sends the stored refresh token in place of user credentials.
      var response = await mApi.RefreshToken(AppConstants.CLIENTID, refreshToken, phoneInfo, config, ct);

      if (!response.IsSuccess)
      {
        if (response.IsCancelled)
        {
          return new MilezoEventArgs<OAuthModel>(global::MOB.Common.Data.ResultState.Cancelled);
        }
        return new MilezoEventArgs<OAuthModel>(GetErrorInfo(response));
      }

      using (var writableDb = mDbService.CreateWritable(true))
      {
        var tokenApiModel = response.Data.ToModel();
        UpdateTokenData(writableDb, tokenApiModel);

        var resultArgs = new MilezoEventArgs<OAuthModel>
        {
          Data = tokenApiModel
        };

        writableDb.Commit();
        return resultArgs;
      }

    }

    private OAuthTokenApi.PhoneInformation GetPhoneInfo()
    {
      return new OAuthTokenApi.PhoneInformation
      {
        AppVersion = AppConstants.VERSION,
        Os = mDeviceManager.OS,
        OsVersion = mDeviceManager.OSVersion,
        Manufacturer = mDeviceManager.Manufacturer,
        Model = mDeviceManager.Model,
        DeviceID = mDeviceManager.DeviceId
      };
    }

    private void UpdateTokenData(DatabaseUnitOfWork writableDb, OAuthModel model)
    {
      //only update settings
      mAppSettings.AccessToken = model.AccessToken;
      // Issue and expiry are stored as ticks, which IsTokenValid compares with UtcNow ticks;
      // TokenType and ExpiresIn are not stored.
      mAppSettings.RefreshToken = model.RefreshToken;
      mAppSettings.TokenExpires = model.TokenExpires;
      mAppSettings.TokenIssued = model.TokenIssued;
      mAppSettings.Update(writableDb.Db);
    }

  }

  public static class OAuthApiModelExtensions
  {
    /// <summary>
    /// Copies fields one to one, converting IssuedTime and ExpiresTime to their Ticks; a null
    /// responseData throws.
    /// </summary>
    public static OAuthModel ToModel(this OAuthApiModel responseData)
    {
      return new OAuthModel
      {
        AccessToken = responseData.AccessToken,
        TokenType = responseData.TokenType,
        ExpiresIn = responseData.ExpiresIn,
        RefreshToken = responseData.RefreshToken,
        TokenIssued = responseData.IssuedTime.Ticks,
        TokenExpires = responseData.ExpiresTime.Ticks
      };
    }
  }
}
