/*
 * Builds the fixed sequence of onboarding pages from localized resource strings and turns that
 * list into a string and back so page state can survive being saved and restored. GetData does the
 * building inside PerformTask, which the base class runs on the medium-priority scheduler taken
 * from the provider. It hands the finished list to PackageTaskResult. SaveInstanceState and
 * RestoreInstanceState are inverse operations over the same shared Serialize/Deserialize
 * extensions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Assessments.Core.Onboarding
{
    public class OnboardingController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// The base controller receives only the medium-priority scheduler, so every PerformTask
        /// call from this class is queued there. The database service and settings are just stored.
        /// </summary>
        public OnboardingController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ApplicationSettings appSettings
        ) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
        }

        /// <summary>
        /// Builds the four onboarding pages in display order; Page runs 0 to 3 and TotalPage is 4
        /// on each.
        /// </summary>
        public Task<MilezoEventArgs<List<OnboardingInfo>>> GetData()
        {
            return PerformTask(nameof(OnboardingController) + ".GetData", (ct) =>
            {
                var result = new List<OnboardingInfo>();
                
                // Post-increment means each page takes the current value before it advances. The
                // first page gets 0, the second 1, and so on, so after the fourth add page equals
                // 4, matching totalPage.
                int page = 0;
                // Must equal the number of pages added below, since OnboardingInfo.IsLastPage
                // compares Page with TotalPage - 1; adding or removing a page without changing
                // this breaks the last-page check.
                int totalPage = 4;
                
                // Page order in the list follows the order of these blocks, and each Page value
                // reflects that same order.
                var info = new OnboardingInfo()
                {
                    Title = Resources.AssessmentStrings.OnboardingPage1_Title,
                    Description = Resources.AssessmentStrings.OnboardingPage1_Description,
                    Page = page++,
                    TotalPage = totalPage,
                };
                result.Add(info);
                
                var info2 = new OnboardingInfo()
                {
                    Title = Resources.AssessmentStrings.OnboardingPage2_Title,
                    Description = Resources.AssessmentStrings.OnboardingPage2_Description,
                    Page = page++,
                    TotalPage = totalPage,
                };
                result.Add(info2);
                
                var info3 = new OnboardingInfo()
                {
                    Title = Resources.AssessmentStrings.OnboardingPage3_Title,
                    Description = Resources.AssessmentStrings.OnboardingPage3_Description,
                    Page = page++,
                    TotalPage = totalPage,
                };
                result.Add(info3);
                
                var info4 = new OnboardingInfo()
                {
                    Title = Resources.AssessmentStrings.OnboardingPage4_Title,
                    Description = Resources.AssessmentStrings.OnboardingPage4_Description,
                    Page = page++,
                    TotalPage = totalPage,
                };
                result.Add(info4);

                return PackageTaskResult(result);
            });
        }
        
        /// <summary>
        /// The returned string is the input RestoreInstanceState expects and turns back into a
        /// List&lt;OnboardingInfo&gt;, including each page's Page and TotalPage values.
        /// </summary>
        public string SaveInstanceState(List<OnboardingInfo> data)
        {
            return data.Serialize();
        }

        public List<OnboardingInfo> RestoreInstanceState(string value)
        {
            return value.Deserialize<List<OnboardingInfo>>();
        }
    }
}
