/*
 * Shared base for API-facing data managers. It holds the database service, settings, change
 * notifier and an error helper for subclasses, and builds their HTTP request configuration from
 * the current settings and IsDataLoadingState. Failed API calls become MobErrorInfo lists.
 * Exceptions thrown while processing response data are logged and added to the caller's result as
 * fatal errors.
 */
using MOB.Common.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;
using MILEZO.MOB.Api;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Error;
using MILEZO.MOB.Helper;
using MILEZO.Shared.Core.Error;

namespace MILEZO.MOB.Data
{
    public abstract class BaseApiManager
    {
        protected IDatabaseService mDbService;
        protected ApplicationSettings mAppSettings;
        protected IDataChangedNotifier mDataChangedNotifier;
        protected BaseMilezoErrorHelper mErrorHelper;

        /// <summary>
        /// GetApiConfig reads this on each call, so a change affects only configs built afterwards.
        /// </summary>
        public bool IsDataLoadingState { get; set; }

        protected BaseApiManager(IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDataChangedNotifier = dataChangedNotifier;
            // The error helper is built here rather than injected, so each manager has its own
            // DataErrorHelper.
            mErrorHelper = new DataErrorHelper();
        }

        protected HttpConfig GetApiConfig(bool needAuthentication = true)
        {
            // A null or empty ServerUrl setting falls back to AppConstants.BASE_SERVER. The
            // timeout is 30 while IsDataLoadingState is true and 300 otherwise.
            var config = new HttpConfig()
            {
                ServerUrl = string.IsNullOrEmpty(mAppSettings.ServerUrl) ? AppConstants.BASE_SERVER : mAppSettings.ServerUrl,
                Timeout = IsDataLoadingState ? 30 : 300,
                IsCompressed = true,
                HeaderAccept = { new MediaTypeWithQualityHeaderValue("application/json") }
            };
            config.AddDefaultHeader("x-client-version", AppConstants.VERSION_CODE);
            config.AddDefaultHeader("x-api-culture", LocaleHelper.CurrentLocale);
            // The site mode goes out as its integer enum value in text form, for example "2"
            // rather than the member name.
            config.AddDefaultHeader("x-site-mode", ((int)AppTypeHelper.GetAppSiteMode()).ToString());
            config.NeedAuthentication = needAuthentication;
            return config;
        }

        protected List<MobErrorInfo> GetErrorInfo(ApiEventArgs args)
        {
            // Return all errors, not just the first one
            return args.ErrData.Errors.Select(e => e.ToModel()).ToList(); 
        }

        /// <summary>
        /// The exception text goes only to the log, tagged with contextId, while the result gets a
        /// generic fatal ApiProcessDataListError entry.
        /// </summary>
        protected void HandleProcessResponseDataListError<T>(Exception ex, string contextId, ref MilezoEventArgs<T> result)
        {
            D.LogW("[ProcessResponseDataList] {0}: {1}", contextId, ex.ToString());
            var error = mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiProcessDataListError, MobErrorType.Fatal);
            result.AddError(error);
        }

        /// <summary>
        /// Works like the list variant but has no context tag and records ApiProcessDataError.
        /// </summary>
        protected void HandleProcessResponseDataError<T>(Exception ex, ref MilezoEventArgs<T> result)
        {
            D.LogW("[ProcessResponseData]: {0}", ex.ToString());
            var error = mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiProcessDataError, MobErrorType.Fatal);
            result.AddError(error);
        }
    }
}
