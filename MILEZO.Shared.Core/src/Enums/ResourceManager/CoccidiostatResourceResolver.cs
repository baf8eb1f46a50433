/*
 * Converts a coccidiostat value stored as an integer into its localized display name from the
 * shared Resource class. Each case reads the resource entry named after the enum member with a
 * Coccidiostat_ prefix.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class CoccidiostatResourceResolver
    {
        /// <summary>
        /// The integer is cast straight to the enum without a range check; the cast cannot fail, so
        /// an unknown number simply matches no case.
        /// </summary>
        public static string GetDisplay(int coccidiostat)
        {
            string returnVal = string.Empty;
            // There is no default branch, so any value not listed, including enum members without
            // a case here, returns the empty string from the initial assignment.
            switch ((Coccidiostat)coccidiostat)
            {
                // Without and Other are ordinary cases with their own labels; only values with no
                // case produce empty text.
                case Coccidiostat.Without:
                    returnVal = Resource.Coccidiostat_Without;
                    break;
                case Coccidiostat.Other:
                    returnVal = Resource.Coccidiostat_Other;
                    break;
                case Coccidiostat.Clinacox:
                    returnVal = Resource.Coccidiostat_Clinacox;
                    break;
                case Coccidiostat.Deccox:
                    returnVal = Resource.Coccidiostat_Deccox;
                    break;
                case Coccidiostat.Maxiban:
                    returnVal = Resource.Coccidiostat_Maxiban;
                    break;
                case Coccidiostat.Monensin:
                    returnVal = Resource.Coccidiostat_Monensin;
                    break;
                case Coccidiostat.MonensinNatrium:
                    returnVal = Resource.Coccidiostat_MonensinNatrium;
                    break;
                case Coccidiostat.Monteban:
                    returnVal = Resource.Coccidiostat_Monteban;
                    break;
                case Coccidiostat.Narasin:
                    returnVal = Resource.Coccidiostat_Narasin;
                    break;
                case Coccidiostat.NarasinOrNicarbazin:
                    returnVal = Resource.Coccidiostat_NarasinOrNicarbazin;
                    break;
                case Coccidiostat.Nicarbazin:
                    returnVal = Resource.Coccidiostat_Nicarbazin;
                    break;
                case Coccidiostat.Robenz:
                    returnVal = Resource.Coccidiostat_Robenz;
                    break;
                case Coccidiostat.Saccox:
                    returnVal = Resource.Coccidiostat_Saccox;
                    break;
            }
            return returnVal;
        }
    }
}
