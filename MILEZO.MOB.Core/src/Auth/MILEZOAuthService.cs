/*
 * Supplies bearer tokens for API calls and refreshes them through OAuthApiManager, which stores
 * new tokens in ApplicationSettings where this class reads them back. GetAccessToken and
 * RefreshAccessToken share one SemaphoreSlim of count one. Only one of them at a time checks or
 * refreshes the token, and concurrent callers wait rather than refresh in parallel. A refresh
 * records the token it replaces in mPreviousAccessToken before calling the server.
 * RefreshTokenExpired is raised when the server rejects the refresh token with the invalid-grant
 * code, or when RefreshAccessToken fails with an exception; other refusals just return null.
 */
using MILEZO.MOB.Api.Error;
using MILEZO.MOB.Api.OAuth;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Error;
using MOB.Common.Api;
using MOB.Common.Error;
using MOB.Common.Http;
using MOB.Common.Util;
using SimpleInjector;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Auth
{
  public class MILEZOAuthService : IApiAuthService
  {
    /// <summary>
    /// Logging switches for the two token paths; the D.LogD calls they guard run only when set.
    /// </summary>
    static readonly bool DEBUG_ACCESS_TOKEN = false;
    static readonly bool DEBUG_REFRESH_TOKEN = false;
    private readonly ApplicationSettings mAppSettings;
    private readonly OAuthApiManager mApiManager;

    //for storing previous access token.
    private string mPreviousAccessToken;
    private ApiErrorHelper mErrorHelper;

    /// <summary>
    /// Initial and maximum count one, so it acts as an async mutex; it is not reentrant, so code
    /// already holding it must not call the public token methods, which would wait until cancelled.
    /// </summary>
    SemaphoreSlim mAccessTokenLock = new SemaphoreSlim(1, 1);

    public event EventHandler<MilezoEventArgs> RefreshTokenExpired;

    public MILEZOAuthService(Container container, ApplicationSettings appSettings)
    {
      mAppSettings = appSettings;
      mApiManager = container.GetInstance<OAuthApiManager>();
      mErrorHelper = new ApiErrorHelper();
    }

    public async Task<MilezoEventArgs> SignIn(string userName, string password, CancellationToken ct)
    {
      return await mApiManager.GetAccessToken(userName, password, ct);
    }

    /**************************** IApiAuthService ********************************************/
    public async Task<System.Net.Http.Headers.AuthenticationHeaderValue> GetApiAuthHeaderAsync(CancellationToken ct)
    {
      var accessTokenData = await GetAccessToken(ct);
      if (accessTokenData != null && accessTokenData.AccessToken != null)
      {
        // Uses scheme "bearer" with the raw token; null is returned when no token could be
        // obtained.
        return new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", accessTokenData.AccessToken);
      }

      return null;
    }

    public async Task<AccessTokenData> GetAccessToken(CancellationToken ct)
    {
      bool waiting = false;
      try
      {
        if (DEBUG_ACCESS_TOKEN)
        {
          D.LogD("[GetAccessToken] Start");
        }

        if (DEBUG_ACCESS_TOKEN)
          D.LogD("[GetAccessToken] Waiting... {0}", mAccessTokenLock.CurrentCount);
        await mAccessTokenLock.WaitAsync(ct);
        // Set only after the semaphore is acquired, so a cancelled WaitAsync skips the Release in
        // finally, which would otherwise exceed the maximum count and throw.
        waiting = true;
        if (DEBUG_ACCESS_TOKEN)
          D.LogD("[GetAccessToken] Enter... {0}", mAccessTokenLock.CurrentCount);

        // A stored token that is still valid is returned as-is; only a missing or expiring token
        // leads to a refresh, still under the lock.
        if (IsTokenValid())
        {
          var tcs = new TaskCompletionSource<AccessTokenData>();
          var atd = new AccessTokenData()
          {
            AccessToken = mAppSettings.AccessToken
          };
          tcs.SetResult(atd);

          if (DEBUG_ACCESS_TOKEN)
          {
            D.LogD("[GetAccessToken] Return");
          }
          return await tcs.Task;
        }

        if (DEBUG_ACCESS_TOKEN)
        {
          D.LogD("[GetAccessToken] Refreshing");
        }
        // A refused refresh yields null from RefreshAccessTokenAction, so callers of this method
        // must handle a null result.
        return await RefreshAccessTokenAction(ct);
      }
      catch (Exception e)
      {
        if (DEBUG_ACCESS_TOKEN)
        {
          D.LogD("[GetAccessToken] Exception {0}", e);
        }
        throw e;
      }
      finally
      {
        if (DEBUG_ACCESS_TOKEN)
          D.LogD("[GetAccessToken] Releasing...{0}", mAccessTokenLock.CurrentCount);
        if (waiting)
        {
          mAccessTokenLock.Release();
        }
        if (DEBUG_ACCESS_TOKEN)
          D.LogD("[GetAccessToken] End {0}", mAccessTokenLock.CurrentCount);
      }
    }

    public async Task<AccessTokenData> RefreshAccessToken(string currentAccessToken, CancellationToken ct)
    {
      bool waiting = false;
      try
      {
        if (DEBUG_REFRESH_TOKEN)
        {
          D.LogD("[RefreshAccessToken] Start");
        }

        if (DEBUG_REFRESH_TOKEN)
          D.LogD("[RefreshAccessToken] Waiting...{0}", mAccessTokenLock.CurrentCount);
        await mAccessTokenLock.WaitAsync(ct);
        waiting = true;
        if (DEBUG_REFRESH_TOKEN)
          D.LogD("[RefreshAccessToken] Enter... {0}", mAccessTokenLock.CurrentCount);
        // The caller's token is compared with the one recorded before the last refresh. For
        // example, while mPreviousAccessToken is still null, any non-null token refreshes. After a
        // refresh that recorded "A", a caller passing "A" gets the stored token without another
        // server call.
        if (currentAccessToken != mPreviousAccessToken)
        {//race condition, never refreshed, same access token
          if (DEBUG_REFRESH_TOKEN)
          {
            D.LogD("[RefreshAccessToken] Refreshing");
          }
          return await RefreshAccessTokenAction(ct);
        }
        else
        {
          var tcs = new TaskCompletionSource<AccessTokenData>();
          var atd = new AccessTokenData()
          {
            AccessToken = mAppSettings.AccessToken
          };
          tcs.SetResult(atd);
          return await tcs.Task;
        }
      }
      catch (OperationCanceledException) when (ct.IsCancellationRequested)
      {
        // Only cancellation of this caller's own token rethrows; any other exception, including a
        // cancellation from elsewhere, goes to the handler below.
        throw;
      }
      catch (Exception e)
      {
        System.Diagnostics.Debugger.Break();
        D.LogD("[RefreshAccessToken] Failed: Exception {0}", e);
        // The failure is reported to RefreshTokenExpired subscribers with the UnhandledException
        // code, and null is returned instead of an exception.
        OnRefreshTokenExpired(new MilezoEventArgs(mErrorHelper.GetMobErrorInfo<ApiErrorCode>(ApiErrorCode.UnhandledException)));
        return null;
      }
      finally
      {
        if (DEBUG_REFRESH_TOKEN)
          D.LogD("[RefreshAccessToken] Releasing...{0}", mAccessTokenLock.CurrentCount);
        if (waiting)
        {
          mAccessTokenLock.Release();
        }
        if (DEBUG_REFRESH_TOKEN)
          D.LogD("[RefreshAccessToken] End {0}", mAccessTokenLock.CurrentCount);
      }
    }

    protected async Task<AccessTokenData> RefreshAccessTokenAction(CancellationToken ct)
    {
      // Recorded before the server call, so RefreshAccessToken's comparison sees the replaced
      // token even when this refresh fails.
      mPreviousAccessToken = mAppSettings.AccessToken;
      // On success OAuthApiManager has already written the new tokens into ApplicationSettings, so
      // later IsTokenValid checks see them.
      var retval = await mApiManager.RefreshToken(mAppSettings.RefreshToken, ct);
      if (retval.IsSuccess)
      {
        return new AccessTokenData() { AccessToken = retval.Data.AccessToken };
      }
      else
      {
        // Errors are ignored once the token is cancelled, so a cancelled refresh never raises the
        // event.
        if (retval.HasError
          && !ct.IsCancellationRequested)
        {
          // Only the invalid-grant code (an expired refresh token) raises RefreshTokenExpired;
          // any other error just returns null.
          if (mErrorHelper.GetErrorInfo<ApiErrorCode>(ApiErrorCode.ApiOAuthInvalidGrantError, ErrorType.Error).Code
            == retval.ErrData.Code)
          {
            OnRefreshTokenExpired(retval);
          }
        }
      }
      return null;
    }

    private void OnRefreshTokenExpired(MilezoEventArgs e)
    {
      RefreshTokenExpired?.Invoke(this, e);
    }

    private bool IsTokenValid()
    {
      // Valid while now is at or before TokenExpires minus the grace time, all in ticks; e.g.
      // expiry at tick 1000 with grace 100 is valid up to tick 900.
      if (!String.IsNullOrEmpty(mAppSettings.AccessToken) &&
        (DateTimeOffset.UtcNow.Ticks <= mAppSettings.TokenExpires - mAppSettings.TokenExpiredGraceTime))
      {
        return true;
      }
      return false;
    }
  }
}
