/*
 * Registers and unregisters this device for push notifications with the server, driven by
 * connection state changes. Initialize pulls the settings, connection and notification API objects
 * from the app container and subscribes to connection events, so it must run before Register,
 * Unregister or any event. On going online the Firebase instance id is deleted and the token
 * re-read. On going idle the id is deleted and an unregister request keyed by the Android ID is
 * sent. Requests run through a keyed task helper on the medium priority scheduler.
 */
using Android.Gms.Common;
using Android.Provider;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Notifications;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Helper;
using MILEZO.Shared.Core;
using Firebase.Iid;
using MOB.Common.TaskAction;
using MOB.Common.Util;
using System;
using System.Threading;
using System.Threading.Tasks;


namespace MILEZO.MOB.UI
{
	public class FirebaseManager
	{
		ApplicationSettings mAppSettings;
		ConnectionManager mConnectionManager;
		NotificationApiManager mNotificationApiManager;
		private readonly TaskHelper mTaskHelper;

		public FirebaseManager(ITaskSchedulerProvider schedulerProvider)
		{
			mTaskHelper = new TaskHelper(schedulerProvider.MediumPriorityScheduler);
		}

		public void Initialize()
		{
			mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
			mConnectionManager = AppState.Instance.Container.GetInstance<ConnectionManager>();
			mNotificationApiManager = AppState.Instance.Container.GetInstance<NotificationApiManager>();
			// Uninitialize removes this handler; without that, the connection manager keeps
			// calling into this object.
			mConnectionManager.ConnectionStateChanged += HandleOnConnectionStateChanged;
		}

		public void Uninitialize()
		{
			mConnectionManager.ConnectionStateChanged -= HandleOnConnectionStateChanged;
			mConnectionManager = null;
		}

		#region DATA REQUEST
		/**
		 * Public API - This is program interface to to request data from the server
		 */
		public Task<MilezoEventArgs> Register(RegisterData reqData)
		{
			// The same key goes to CancelRequest and PerformTask; Unregister uses its own key, so
			// the two requests are tracked apart.
			string key = "FirebaseManager.Register";

			// Cancel any subsequent extinguishing request.
			mTaskHelper.CancelRequest(key);
			// Create new request task.
			return mTaskHelper.PerformTask(key, async (CancellationToken ct) => {
				var result = await mNotificationApiManager.Register(reqData, ct);
				// Failures are only logged; the result is returned either way, so callers must
				// check HasError themselves.
				if (result.HasError)
				{
					D.LogC(result.ToString());
				}
				else
				{
                    D.LogD("Notification register successful.");
				}
				return result;
			});
		}

		public Task<MilezoEventArgs> Unregister(UnregisterData reqData)
		{
			string key = "FirebaseManager.Unregister";

			// Cancel any subsequent extinguishing request.
			mTaskHelper.CancelRequest(key);
			// Create new request task.
			return mTaskHelper.PerformTask(key, async (CancellationToken ct) => {
				var result = await mNotificationApiManager.Unregister(reqData, ct);
				if (result.HasError)
				{
					D.LogC(result.ToString());
				}
				else
				{
                    D.LogD("Notification unregister successful.");
				}
				return result;
			});
		}
		#endregion DATA REQUEST

		private void HandleOnConnectionStateChanged(object sender, StateChangedEventArgs e)
		{
			// Demo mode, missing Play Services or a non-MILEZO app skips all token handling for
			// every state.
			if (!mAppSettings.IsDemo && IsPlayServicesAvailable() && AppTypeHelper.IsMILEZOApp())
			{
				if (e.NewState.Name == ConnectionStateType.ConnectedOnline)
				{
                    // A failed delete is logged and swallowed so the token is still read
                    // afterwards.
                    try { FirebaseInstanceId.Instance.DeleteInstanceId(); }
                    catch (Exception) { D.LogD("DeleteInstanceId Failed"); }

					string refreshedToken = FirebaseInstanceId.Instance.Token;
					// Only whether a token arrived is logged, never its value.
					D.LogD("Refreshed token: " + (string.IsNullOrEmpty(refreshedToken) ? "none" : "received"));
				}
				else if(e.NewState.Name == ConnectionStateType.Idle)
				{
					try { FirebaseInstanceId.Instance.DeleteInstanceId(); }
					catch (Exception) { D.LogD("DeleteInstanceId Failed"); }

					// The Android ID becomes the DeviceId the server uses to find this device's
					// registration.
					string androidId = Android.Provider.Settings.Secure.GetString(AppState.Instance.Application.ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
					var request = new UnregisterData()
					{
						DeviceId = androidId,
						Platform = "gcm"
					};
					// The returned task is not awaited, so the handler returns at once and the
					// outcome is only logged inside the task.
					Unregister(request);
				}
			}
		}

		bool IsPlayServicesAvailable()
		{
			int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(AppState.Instance.Application);
			// Any result code other than Success counts as unavailable.
			return resultCode == ConnectionResult.Success;
		}
	}
}
