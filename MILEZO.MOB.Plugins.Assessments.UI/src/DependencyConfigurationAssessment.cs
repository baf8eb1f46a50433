/*
 * Registers the assessment files helper as a SimpleInjector singleton whose factory runs on first
 * resolve and reads the application's assets at that moment, so the application must exist by
 * then.
 */
using SimpleInjector;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Assessments.Core.Helper;
using MILEZO.MOB.Plugins.Assessments.UI.Helper;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI
{
    public static class DependencyConfigurationAssessment
    {
        public static void Configure(Container container)
        {
            container.RegisterSingleton<IAssessmentFilesHelper>(() =>
            {
                AssessmentFilesHelper helper = new AssessmentFilesHelper(AppState.Instance.Application.Assets);
                return helper;
            });
        }
    }
}
