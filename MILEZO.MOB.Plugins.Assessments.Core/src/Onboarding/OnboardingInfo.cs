/*
 * Carries one onboarding page's text and position. Page is zero-based, so with TotalPage 3 the
 * last page is Page 2.
 */
namespace MILEZO.MOB.Plugins.Assessments.Core.Onboarding
{
    public class OnboardingInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public int Page { get; set; }
        public int TotalPage { get; set; }
        public bool IsLastPage
        {
            get { return Page == TotalPage-1; }
        }
    }
}
