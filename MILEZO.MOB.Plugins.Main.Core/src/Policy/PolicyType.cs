/*
 * Selects which policy document is meant: the terms of use or the privacy policy.
 */
namespace MILEZO.MOB.Plugins.Main.Core.Policy
{
    public enum PolicyType
    {
        TermsOfUse,
        PrivacyPolicy
    }
}
