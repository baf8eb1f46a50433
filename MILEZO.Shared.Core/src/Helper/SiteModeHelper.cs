/*
 * Chooses branding for a site mode: the two BFN modes share one name, color set and logo, and
 * every other mode falls to the default branding. GetSiteReportLogo builds its file path from the
 * short name, so the two stay in step.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Core.Helper
{
    public static class SiteModeHelper
    {
        public static string GetSiteName(SiteMode mode, bool isShortName = false)
        {
            // The short names are the ones that appear in the logo file names built below.
            if (isShortName)
            {
                switch (mode)
                {
                    case SiteMode.BFNPig:
                    case SiteMode.BFNPoultry:
                        return "BFNF";
                    default:
                        return "MILEZO";
                }
            }
            switch (mode)
            {
                case SiteMode.BFNPig:
                case SiteMode.BFNPoultry:
                    return "BigFarmNet Fusion";
                default:
                    return "FarmBookpro";
            }
        }

        public static string GetSiteColor(SiteMode mode)
        {
            switch (mode)
            {
                case SiteMode.BFNPig:
                case SiteMode.BFNPoultry:
                    return "#EA6F18";
                default:
                    return "#009688";
            }
        }

        public static string GetSiteReportHeaderColor(SiteMode mode)
        {
            switch (mode)
            {
                case SiteMode.BFNPig:
                case SiteMode.BFNPoultry:
                    return "#F4BD9B";
                default:
                    return "#7FCAC3";
            }
        }

        public static string GetSiteReportLogo(SiteMode siteMode)
        {
            string siteName = GetSiteName(siteMode, true);
            // Verbatim string, so the backslashes are literal: a BFN mode gives
            // Report\Template\ReportLogo\LogoText_BFNF.PNG.
            return $@"Report\Template\ReportLogo\LogoText_{siteName}.PNG";
        }
    }
}
