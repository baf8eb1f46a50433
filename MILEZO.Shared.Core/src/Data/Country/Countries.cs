/*
 * Builds a fixed table of 247 country entries and hands it out in two ways. Each entry pairs a
 * lowercase two-letter Id with a currency symbol and a display name read from the Resource class.
 * GetList builds the table once, caches it in a static field and returns that same list object on
 * every later call, so its names stay as Resource returned them at that first call.
 * GetTranslatedList skips the cache and builds a fresh table on each call, reading the Resource
 * properties again. Both paths go through LoadData, so an entry added or edited there shows up in
 * both lists, and no call order is required.
 */
using MILEZO.Shared.Core.Resources;
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Data.Country
{
    /// <summary>
    /// Has only static members, so callers use Countries.GetList() without creating an instance.
    /// Because the class is not marked static, the default public constructor still exists, but an
    /// instance gives access to nothing extra.
    /// </summary>
    public class Countries
    {
        /// <summary>
        /// Cache behind GetList, shared by every caller for as long as the type stays loaded. It is
        /// null until the first GetList call, and this class never sets it back to null, so it
        /// keeps the first list it was given, including the display strings read at that moment.
        /// GetTranslatedList neither reads nor writes it.
        /// </summary>
        private static List<ICountryInfo> sList;

        /// <summary>
        /// Gets the countries.
        /// </summary>
        /// <returns>The countries.</returns>
        public static List<ICountryInfo> GetList()
        {
            // The null check alone decides whether LoadData runs. There is no lock, so two threads
            // making their first call together can both see null and both build a list. Each of
            // them then returns its own instance, and the field ends up holding whichever
            // assignment ran last.
            if (sList == null)
            {
                // Stores the freshly built list so later calls skip the 247 Add calls and the
                // resource reads. LoadData returns a new list each time, so at this point the
                // field holds the only reference to it.
                sList = LoadData();
            }

            // Returns the cached list object itself, not a copy. A caller that adds, removes or
            // reorders entries through it changes what every later GetList caller sees. For
            // example, if one caller runs GetList().RemoveAt(0), another caller's next
            // GetList()[0] is the entry with Id "ax", not "af". Callers that need a private list
            // should copy this one or call GetTranslatedList.
            return sList;
        }

        /// <summary>
        /// Force to load the translations
        /// </summary>
        public static List<ICountryInfo> GetTranslatedList()
        {
            // Calls LoadData directly and leaves the cached field untouched. Each call therefore
            // rebuilds all 247 objects and returns a list that no other caller shares. The Display
            // values are whatever the Resource properties return during this call. If those
            // properties now return different text than when GetList filled its cache, the names
            // here differ from the cached ones. The result is not stored, so GetList keeps
            // returning its older list.
            return LoadData();
        }

        /// <summary>
        /// Builds a new list from the fixed entries below on every call. It takes no input and has
        /// no branches, so the Ids, symbols, order and count of 247 never change; only the Display
        /// strings depend on what Resource returns. Being private, it is reached only through
        /// GetList and GetTranslatedList.
        /// </summary>
        private static List<ICountryInfo> LoadData()
        {
            // Created without an initial capacity, so the list reallocates its backing array
            // several times while the 247 entries are added.
            List<ICountryInfo> lCountries = new List<ICountryInfo>();

            // Entries are added in the alphabetical order of the English names in the Resource
            // keys (Afghanistan, Aland Islands, Albania, Algeria), not in Id order, which is why
            // "ax" precedes "al". Translated Display text need not keep that order, so callers
            // showing a sorted list must sort it themselves. Lookups should match on Id. The Ids
            // are lowercase ISO 3166-1 alpha-2 codes, so a case-sensitive comparison fails for
            // "AF" unless the input is lowercased first.
            lCountries.Add(new CountryInfo() { Id = "af", CurrencySymbol = "Af", Display = Resource.Country_Afghanistan });
            // The same CurrencySymbol serves many Ids: "€" appears here and for many European
            // entries, and "$" for dozens of others. A symbol cannot be mapped back to a single
            // country; only Id identifies an entry.
            lCountries.Add(new CountryInfo() { Id = "ax", CurrencySymbol = "€", Display = Resource.Country_AlandIslands });
            lCountries.Add(new CountryInfo() { Id = "al", CurrencySymbol = "L", Display = Resource.Country_Albania });
            lCountries.Add(new CountryInfo() { Id = "dz", CurrencySymbol = "DA", Display = Resource.Country_Algeria });
            lCountries.Add(new CountryInfo() { Id = "as", CurrencySymbol = "$", Display = Resource.Country_AmericanSamoa });
            lCountries.Add(new CountryInfo() { Id = "ad", CurrencySymbol = "€", Display = Resource.Country_Andorra });
            lCountries.Add(new CountryInfo() { Id = "ao", CurrencySymbol = "Kz", Display = Resource.Country_Angola });
            lCountries.Add(new CountryInfo() { Id = "ai", CurrencySymbol = "$", Display = Resource.Country_Anguilla });
            lCountries.Add(new CountryInfo() { Id = "ag", CurrencySymbol = "$", Display = Resource.Country_AntiguaAndBarbuda });
            lCountries.Add(new CountryInfo() { Id = "ar", CurrencySymbol = "$", Display = Resource.Country_Argentina });
            // Some symbols contain non-ASCII letters, such as the Armenian letter here and the
            // Cyrillic text used for Azerbaijan, Bulgaria, Serbia and Ukraine. The source file
            // must be saved and compiled in an encoding that keeps them, such as UTF-8, or these
            // literals change.
            lCountries.Add(new CountryInfo() { Id = "am", CurrencySymbol = "Դ", Display = Resource.Country_Armenia });
            lCountries.Add(new CountryInfo() { Id = "aw", CurrencySymbol = "Afl.", Display = Resource.Country_Aruba });
            lCountries.Add(new CountryInfo() { Id = "au", CurrencySymbol = "$", Display = Resource.Country_Australia });
            lCountries.Add(new CountryInfo() { Id = "at", CurrencySymbol = "€", Display = Resource.Country_Austria });
            lCountries.Add(new CountryInfo() { Id = "az", CurrencySymbol = "ман", Display = Resource.Country_Azerbaijan });
            lCountries.Add(new CountryInfo() { Id = "bs", CurrencySymbol = "$", Display = Resource.Country_Bahamas });
            lCountries.Add(new CountryInfo() { Id = "bh", CurrencySymbol = "BD\u200F", Display = Resource.Country_Bahrain });
            lCountries.Add(new CountryInfo() { Id = "bd", CurrencySymbol = "Tk", Display = Resource.Country_Bangladesh });
            lCountries.Add(new CountryInfo() { Id = "bb", CurrencySymbol = "$", Display = Resource.Country_Barbados });
            // Belarus and Ethiopia both carry "Br", which is another case where the symbol alone
            // does not identify the country.
            lCountries.Add(new CountryInfo() { Id = "by", CurrencySymbol = "Br", Display = Resource.Country_Belarus });
            lCountries.Add(new CountryInfo() { Id = "be", CurrencySymbol = "€", Display = Resource.Country_Belgium });
            lCountries.Add(new CountryInfo() { Id = "bz", CurrencySymbol = "$", Display = Resource.Country_Belize });
            // Benin, Burkina Faso, Cote d'Ivoire, Guinea-Bissau, Mali, Niger, Senegal and Togo use
            // "CFA". Cameroon, Central African Republic, Chad, Congo, Equatorial Guinea and Gabon
            // use "FCFA". Grouping entries by exact symbol puts these in two separate groups.
            lCountries.Add(new CountryInfo() { Id = "bj", CurrencySymbol = "CFA", Display = Resource.Country_Benin });
            lCountries.Add(new CountryInfo() { Id = "bm", CurrencySymbol = "$", Display = Resource.Country_Bermuda });
            lCountries.Add(new CountryInfo() { Id = "bt", CurrencySymbol = "Nu.", Display = Resource.Country_Bhutan });
            lCountries.Add(new CountryInfo() { Id = "bo", CurrencySymbol = "Bs", Display = Resource.Country_Bolivia });
            lCountries.Add(new CountryInfo() { Id = "bq", CurrencySymbol = "$", Display = Resource.Country_BonaireSintEustatiusAndSaba });
            lCountries.Add(new CountryInfo() { Id = "ba", CurrencySymbol = "КМ", Display = Resource.Country_BosniaAndHerzegovina });
            lCountries.Add(new CountryInfo() { Id = "bw", CurrencySymbol = "P", Display = Resource.Country_Botswana });
            // Bouvet Island uses "kr", the same value as Faroe Islands, Norway, Svalbard and Jan
            // Mayen, and Sweden.
            lCountries.Add(new CountryInfo() { Id = "bv", CurrencySymbol = "kr", Display = Resource.Country_BouvetIsland });
            lCountries.Add(new CountryInfo() { Id = "br", CurrencySymbol = "R$", Display = Resource.Country_Brazil });
            lCountries.Add(new CountryInfo() { Id = "io", CurrencySymbol = "$", Display = Resource.Country_BritishIndianOceanTerritory });
            lCountries.Add(new CountryInfo() { Id = "bn", CurrencySymbol = "$", Display = Resource.Country_BruneiDarussalam });
            lCountries.Add(new CountryInfo() { Id = "bg", CurrencySymbol = "лв.", Display = Resource.Country_Bulgaria });
            lCountries.Add(new CountryInfo() { Id = "bf", CurrencySymbol = "CFA", Display = Resource.Country_BurkinaFaso });
            lCountries.Add(new CountryInfo() { Id = "bi", CurrencySymbol = "FBu", Display = Resource.Country_Burundi });
            lCountries.Add(new CountryInfo() { Id = "kh", CurrencySymbol = "KHR", Display = Resource.Country_Cambodia });
            lCountries.Add(new CountryInfo() { Id = "cm", CurrencySymbol = "FCFA", Display = Resource.Country_Cameroon });
            // Canada is one of the many "$" entries, so formatting an amount from CurrencySymbol
            // alone prints the same prefix as for the United States, Australia or Mexico. To show
            // which dollar is meant, the Id has to be used as well.
            lCountries.Add(new CountryInfo() { Id = "ca", CurrencySymbol = "$", Display = Resource.Country_Canada });
            lCountries.Add(new CountryInfo() { Id = "cv", CurrencySymbol = "$", Display = Resource.Country_CapeVerde });
            lCountries.Add(new CountryInfo() { Id = "ky", CurrencySymbol = "$", Display = Resource.Country_CaymanIslands });
            lCountries.Add(new CountryInfo() { Id = "cf", CurrencySymbol = "FCFA", Display = Resource.Country_CentralAfricanRepublic });
            lCountries.Add(new CountryInfo() { Id = "td", CurrencySymbol = "FCFA", Display = Resource.Country_Chad });
            lCountries.Add(new CountryInfo() { Id = "cl", CurrencySymbol = "$", Display = Resource.Country_Chile });
            lCountries.Add(new CountryInfo() { Id = "cn", CurrencySymbol = "¥", Display = Resource.Country_China });
            lCountries.Add(new CountryInfo() { Id = "cx", CurrencySymbol = "$", Display = Resource.Country_ChristmasIsland });
            lCountries.Add(new CountryInfo() { Id = "cc", CurrencySymbol = "$", Display = Resource.Country_CocosIslands });
            lCountries.Add(new CountryInfo() { Id = "co", CurrencySymbol = "$", Display = Resource.Country_Colombia });
            lCountries.Add(new CountryInfo() { Id = "km", CurrencySymbol = "CF", Display = Resource.Country_Comoros });
            lCountries.Add(new CountryInfo() { Id = "cg", CurrencySymbol = "FCFA", Display = Resource.Country_Congo });
            // The Democratic Republic of the Congo uses "FC" and Comoros uses "CF". These are
            // distinct strings with the same letters in reverse order, so the two are not confused
            // by an exact comparison.
            lCountries.Add(new CountryInfo() { Id = "cd", CurrencySymbol = "FC", Display = Resource.Country_CongoTheDemocraticRepublicOfThe });
            lCountries.Add(new CountryInfo() { Id = "ck", CurrencySymbol = "$", Display = Resource.Country_CookIslands });
            lCountries.Add(new CountryInfo() { Id = "cr", CurrencySymbol = "₡", Display = Resource.Country_CostaRica });
            lCountries.Add(new CountryInfo() { Id = "ci", CurrencySymbol = "CFA", Display = Resource.Country_CoteDIvoire });
            lCountries.Add(new CountryInfo() { Id = "hr", CurrencySymbol = "kn", Display = Resource.Country_Croatia });
            lCountries.Add(new CountryInfo() { Id = "cu", CurrencySymbol = "$", Display = Resource.Country_Cuba });
            lCountries.Add(new CountryInfo() { Id = "cw", CurrencySymbol = "NAf.", Display = Resource.Country_Curacao });
            lCountries.Add(new CountryInfo() { Id = "cy", CurrencySymbol = "€", Display = Resource.Country_Cyprus });
            lCountries.Add(new CountryInfo() { Id = "cz", CurrencySymbol = "Kč", Display = Resource.Country_CzechRepublic });
            // Denmark and Greenland use "kr." with a trailing period, while the Nordic entries
            // elsewhere use "kr". An exact match on "kr" misses these two, and one on "kr." finds
            // only them.
            lCountries.Add(new CountryInfo() { Id = "dk", CurrencySymbol = "kr.", Display = Resource.Country_Denmark });
            lCountries.Add(new CountryInfo() { Id = "dj", CurrencySymbol = "Fdj", Display = Resource.Country_Djibouti });
            lCountries.Add(new CountryInfo() { Id = "dm", CurrencySymbol = "$", Display = Resource.Country_Dominica });
            lCountries.Add(new CountryInfo() { Id = "do", CurrencySymbol = "$", Display = Resource.Country_DominicanRepublic });
            lCountries.Add(new CountryInfo() { Id = "ec", CurrencySymbol = "$", Display = Resource.Country_Ecuador });
            // Like Bahrain, the Egyptian symbol ends in the invisible right-to-left mark, so a
            // plain "E£" does not equal this value.
            lCountries.Add(new CountryInfo() { Id = "eg", CurrencySymbol = "E£\u200F", Display = Resource.Country_Egypt });
            lCountries.Add(new CountryInfo() { Id = "sv", CurrencySymbol = "$", Display = Resource.Country_ElSalvador });
            lCountries.Add(new CountryInfo() { Id = "gq", CurrencySymbol = "FCFA", Display = Resource.Country_EquatorialGuinea });
            lCountries.Add(new CountryInfo() { Id = "er", CurrencySymbol = "Nfk", Display = Resource.Country_Eritrea });
            lCountries.Add(new CountryInfo() { Id = "ee", CurrencySymbol = "€", Display = Resource.Country_Estonia });
            lCountries.Add(new CountryInfo() { Id = "et", CurrencySymbol = "Br", Display = Resource.Country_Ethiopia });
            lCountries.Add(new CountryInfo() { Id = "fk", CurrencySymbol = "£", Display = Resource.Country_FalklandIslands });
            lCountries.Add(new CountryInfo() { Id = "fo", CurrencySymbol = "kr", Display = Resource.Country_FaroeIslands });
            lCountries.Add(new CountryInfo() { Id = "fj", CurrencySymbol = "$", Display = Resource.Country_Fiji });
            lCountries.Add(new CountryInfo() { Id = "fi", CurrencySymbol = "€", Display = Resource.Country_Finland });
            lCountries.Add(new CountryInfo() { Id = "fr", CurrencySymbol = "€", Display = Resource.Country_France });
            lCountries.Add(new CountryInfo() { Id = "gf", CurrencySymbol = "€", Display = Resource.Country_FrenchGuiana });
            lCountries.Add(new CountryInfo() { Id = "pf", CurrencySymbol = "FCFP", Display = Resource.Country_FrenchPolynesia });
            lCountries.Add(new CountryInfo() { Id = "tf", CurrencySymbol = "€", Display = Resource.Country_FrenchSouthernTerritories });
            lCountries.Add(new CountryInfo() { Id = "ga", CurrencySymbol = "FCFA", Display = Resource.Country_Gabon });
            lCountries.Add(new CountryInfo() { Id = "gm", CurrencySymbol = "D", Display = Resource.Country_Gambia });
            lCountries.Add(new CountryInfo() { Id = "ge", CurrencySymbol = "GEL", Display = Resource.Country_Georgia });
            lCountries.Add(new CountryInfo() { Id = "de", CurrencySymbol = "€", Display = Resource.Country_Germany });
            lCountries.Add(new CountryInfo() { Id = "gh", CurrencySymbol = "GH₵", Display = Resource.Country_Ghana });
            lCountries.Add(new CountryInfo() { Id = "gi", CurrencySymbol = "£", Display = Resource.Country_Gibraltar });
            lCountries.Add(new CountryInfo() { Id = "gr", CurrencySymbol = "€", Display = Resource.Country_Greece });
            lCountries.Add(new CountryInfo() { Id = "gl", CurrencySymbol = "kr.", Display = Resource.Country_Greenland });
            lCountries.Add(new CountryInfo() { Id = "gd", CurrencySymbol = "$", Display = Resource.Country_Grenada });
            lCountries.Add(new CountryInfo() { Id = "gp", CurrencySymbol = "€", Display = Resource.Country_Guadeloupe });
            lCountries.Add(new CountryInfo() { Id = "gu", CurrencySymbol = "$", Display = Resource.Country_Guam });
            lCountries.Add(new CountryInfo() { Id = "gt", CurrencySymbol = "Q", Display = Resource.Country_Guatemala });
            lCountries.Add(new CountryInfo() { Id = "gg", CurrencySymbol = "£", Display = Resource.Country_Guernsey });
            lCountries.Add(new CountryInfo() { Id = "gn", CurrencySymbol = "FG", Display = Resource.Country_Guinea });
            lCountries.Add(new CountryInfo() { Id = "gw", CurrencySymbol = "CFA", Display = Resource.Country_GuineaBissau });
            lCountries.Add(new CountryInfo() { Id = "gy", CurrencySymbol = "$", Display = Resource.Country_Guyana });
            lCountries.Add(new CountryInfo() { Id = "ht", CurrencySymbol = "G", Display = Resource.Country_Haiti });
            lCountries.Add(new CountryInfo() { Id = "hm", CurrencySymbol = "$", Display = Resource.Country_HeardIslandAndMcDonaldIslands });
            lCountries.Add(new CountryInfo() { Id = "va", CurrencySymbol = "€", Display = Resource.Country_HolySee });
            lCountries.Add(new CountryInfo() { Id = "hn", CurrencySymbol = "L", Display = Resource.Country_Honduras });
            lCountries.Add(new CountryInfo() { Id = "hk", CurrencySymbol = "$", Display = Resource.Country_HongKong });
            lCountries.Add(new CountryInfo() { Id = "hu", CurrencySymbol = "Ft", Display = Resource.Country_Hungary });
            // From here on, several entries store a three-letter uppercase code instead of a
            // glyph, for example ISK, INR, IRR, IQD, JOD and KZT, and later NGN, OMR, PYG, PHP,
            // RON, THB and YER. Display width therefore ranges from one character to several, and
            // layout cannot assume a single-character symbol.
            lCountries.Add(new CountryInfo() { Id = "is", CurrencySymbol = "ISK", Display = Resource.Country_Iceland });
            lCountries.Add(new CountryInfo() { Id = "in", CurrencySymbol = "INR", Display = Resource.Country_India });
            lCountries.Add(new CountryInfo() { Id = "id", CurrencySymbol = "Rp", Display = Resource.Country_Indonesia });
            lCountries.Add(new CountryInfo() { Id = "ir", CurrencySymbol = "IRR", Display = Resource.Country_IranIslamicRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "iq", CurrencySymbol = "IQD", Display = Resource.Country_Iraq });
            lCountries.Add(new CountryInfo() { Id = "ie", CurrencySymbol = "€", Display = Resource.Country_Ireland });
            lCountries.Add(new CountryInfo() { Id = "im", CurrencySymbol = "£", Display = Resource.Country_IsleOfMan });
            // Israel shares "₪" with the Palestinian territory entry. Both Korean entries share
            // "₩", and China and Japan share "¥".
            lCountries.Add(new CountryInfo() { Id = "il", CurrencySymbol = "₪", Display = Resource.Country_Israel });
            lCountries.Add(new CountryInfo() { Id = "it", CurrencySymbol = "€", Display = Resource.Country_Italy });
            lCountries.Add(new CountryInfo() { Id = "jm", CurrencySymbol = "$", Display = Resource.Country_Jamaica });
            lCountries.Add(new CountryInfo() { Id = "jp", CurrencySymbol = "¥", Display = Resource.Country_Japan });
            lCountries.Add(new CountryInfo() { Id = "je", CurrencySymbol = "£", Display = Resource.Country_Jersey });
            lCountries.Add(new CountryInfo() { Id = "jo", CurrencySymbol = "JOD", Display = Resource.Country_Jordan });
            lCountries.Add(new CountryInfo() { Id = "kz", CurrencySymbol = "KZT", Display = Resource.Country_Kazakhstan });
            lCountries.Add(new CountryInfo() { Id = "ke", CurrencySymbol = "Ksh", Display = Resource.Country_Kenya });
            lCountries.Add(new CountryInfo() { Id = "ki", CurrencySymbol = "$", Display = Resource.Country_Kiribati });
            lCountries.Add(new CountryInfo() { Id = "kp", CurrencySymbol = "₩", Display = Resource.Country_KoreaDemocraticPeoplesRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "kr", CurrencySymbol = "₩", Display = Resource.Country_KoreaRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "kw", CurrencySymbol = "KD", Display = Resource.Country_Kuwait });
            lCountries.Add(new CountryInfo() { Id = "kg", CurrencySymbol = "сом", Display = Resource.Country_Kyrgyzstan });
            lCountries.Add(new CountryInfo() { Id = "la", CurrencySymbol = "Kip", Display = Resource.Country_LaoPeoplesDemocraticRepublic });
            lCountries.Add(new CountryInfo() { Id = "lv", CurrencySymbol = "€", Display = Resource.Country_Latvia });
            lCountries.Add(new CountryInfo() { Id = "lb", CurrencySymbol = "LL", Display = Resource.Country_Lebanon });
            lCountries.Add(new CountryInfo() { Id = "ls", CurrencySymbol = "R", Display = Resource.Country_Lesotho });
            lCountries.Add(new CountryInfo() { Id = "lr", CurrencySymbol = "$", Display = Resource.Country_Liberia });
            lCountries.Add(new CountryInfo() { Id = "ly", CurrencySymbol = "LD", Display = Resource.Country_Libya });
            // Liechtenstein and Switzerland carry the same "CHF" value.
            lCountries.Add(new CountryInfo() { Id = "li", CurrencySymbol = "CHF", Display = Resource.Country_Liechtenstein });
            lCountries.Add(new CountryInfo() { Id = "lt", CurrencySymbol = "€", Display = Resource.Country_Lithuania });
            lCountries.Add(new CountryInfo() { Id = "lu", CurrencySymbol = "€", Display = Resource.Country_Luxembourg });
            lCountries.Add(new CountryInfo() { Id = "mo", CurrencySymbol = "MOP$", Display = Resource.Country_Macao });
            lCountries.Add(new CountryInfo() { Id = "mk", CurrencySymbol = "ден", Display = Resource.Country_MacedoniaRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "mg", CurrencySymbol = "Ar", Display = Resource.Country_Madagascar });
            lCountries.Add(new CountryInfo() { Id = "mw", CurrencySymbol = "MK", Display = Resource.Country_Malawi });
            lCountries.Add(new CountryInfo() { Id = "my", CurrencySymbol = "RM", Display = Resource.Country_Malaysia });
            lCountries.Add(new CountryInfo() { Id = "mv", CurrencySymbol = "Rf", Display = Resource.Country_Maldives });
            lCountries.Add(new CountryInfo() { Id = "ml", CurrencySymbol = "CFA", Display = Resource.Country_Mali });
            lCountries.Add(new CountryInfo() { Id = "mt", CurrencySymbol = "€", Display = Resource.Country_Malta });
            lCountries.Add(new CountryInfo() { Id = "mh", CurrencySymbol = "$", Display = Resource.Country_MarshallIslands });
            lCountries.Add(new CountryInfo() { Id = "mq", CurrencySymbol = "€", Display = Resource.Country_Martinique });
            lCountries.Add(new CountryInfo() { Id = "mr", CurrencySymbol = "UM", Display = Resource.Country_Mauritania });
            lCountries.Add(new CountryInfo() { Id = "mu", CurrencySymbol = "Rs", Display = Resource.Country_Mauritius });
            lCountries.Add(new CountryInfo() { Id = "yt", CurrencySymbol = "€", Display = Resource.Country_Mayotte });
            lCountries.Add(new CountryInfo() { Id = "mx", CurrencySymbol = "$", Display = Resource.Country_Mexico });
            lCountries.Add(new CountryInfo() { Id = "fm", CurrencySymbol = "$", Display = Resource.Country_MicronesiaFederatedStatesOf });
            // Albania, Honduras and Moldova all use "L", so a symbol-based lookup for "L" yields
            // three entries.
            lCountries.Add(new CountryInfo() { Id = "md", CurrencySymbol = "L", Display = Resource.Country_MoldovaRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "mc", CurrencySymbol = "€", Display = Resource.Country_Monaco });
            lCountries.Add(new CountryInfo() { Id = "mn", CurrencySymbol = "Tg", Display = Resource.Country_Mongolia });
            lCountries.Add(new CountryInfo() { Id = "me", CurrencySymbol = "€", Display = Resource.Country_Montenegro });
            lCountries.Add(new CountryInfo() { Id = "ms", CurrencySymbol = "$", Display = Resource.Country_Montserrat });
            // Morocco, United Arab Emirates and Western Sahara all use "DH", and Saudi Arabia and
            // Seychelles both use "SR".
            lCountries.Add(new CountryInfo() { Id = "ma", CurrencySymbol = "DH", Display = Resource.Country_Morocco });
            lCountries.Add(new CountryInfo() { Id = "mz", CurrencySymbol = "MTn", Display = Resource.Country_Mozambique });
            lCountries.Add(new CountryInfo() { Id = "mm", CurrencySymbol = "K", Display = Resource.Country_Myanmar });
            lCountries.Add(new CountryInfo() { Id = "na", CurrencySymbol = "$", Display = Resource.Country_Namibia });
            lCountries.Add(new CountryInfo() { Id = "nr", CurrencySymbol = "$", Display = Resource.Country_Nauru });
            // Nepal uses "Rs." with a period, while Mauritius, Pakistan and Sri Lanka use "Rs"
            // without one, so exact matches treat them as different symbols.
            lCountries.Add(new CountryInfo() { Id = "np", CurrencySymbol = "Rs.", Display = Resource.Country_Nepal });
            lCountries.Add(new CountryInfo() { Id = "nl", CurrencySymbol = "€", Display = Resource.Country_Netherlands });
            // "FCFP" is shared by French Polynesia, New Caledonia and Wallis and Futuna.
            lCountries.Add(new CountryInfo() { Id = "nc", CurrencySymbol = "FCFP", Display = Resource.Country_NewCaledonia });
            lCountries.Add(new CountryInfo() { Id = "nz", CurrencySymbol = "$", Display = Resource.Country_NewZealand });
            lCountries.Add(new CountryInfo() { Id = "ni", CurrencySymbol = "C$", Display = Resource.Country_Nicaragua });
            lCountries.Add(new CountryInfo() { Id = "ne", CurrencySymbol = "CFA", Display = Resource.Country_Niger });
            lCountries.Add(new CountryInfo() { Id = "ng", CurrencySymbol = "NGN", Display = Resource.Country_Nigeria });
            lCountries.Add(new CountryInfo() { Id = "nu", CurrencySymbol = "$", Display = Resource.Country_Niue });
            lCountries.Add(new CountryInfo() { Id = "nf", CurrencySymbol = "$", Display = Resource.Country_NorfolkIsland });
            lCountries.Add(new CountryInfo() { Id = "mp", CurrencySymbol = "$", Display = Resource.Country_NorthernMarianaIslands });
            lCountries.Add(new CountryInfo() { Id = "no", CurrencySymbol = "kr", Display = Resource.Country_Norway });
            lCountries.Add(new CountryInfo() { Id = "om", CurrencySymbol = "OMR", Display = Resource.Country_Oman });
            lCountries.Add(new CountryInfo() { Id = "pk", CurrencySymbol = "Rs", Display = Resource.Country_Pakistan });
            lCountries.Add(new CountryInfo() { Id = "pw", CurrencySymbol = "$", Display = Resource.Country_Palau });
            lCountries.Add(new CountryInfo() { Id = "ps", CurrencySymbol = "₪", Display = Resource.Country_PalestinianTerritoryOccupied });
            lCountries.Add(new CountryInfo() { Id = "pa", CurrencySymbol = "B/.", Display = Resource.Country_Panama });
            // Myanmar, Papua New Guinea and Zambia all use "K".
            lCountries.Add(new CountryInfo() { Id = "pg", CurrencySymbol = "K", Display = Resource.Country_PapuaNewGuinea });
            lCountries.Add(new CountryInfo() { Id = "py", CurrencySymbol = "PYG", Display = Resource.Country_Paraguay });
            lCountries.Add(new CountryInfo() { Id = "pe", CurrencySymbol = "S/.", Display = Resource.Country_Peru });
            lCountries.Add(new CountryInfo() { Id = "ph", CurrencySymbol = "PHP", Display = Resource.Country_Philippines });
            lCountries.Add(new CountryInfo() { Id = "pn", CurrencySymbol = "$", Display = Resource.Country_Pitcairn });
            lCountries.Add(new CountryInfo() { Id = "pl", CurrencySymbol = "zł", Display = Resource.Country_Poland });
            lCountries.Add(new CountryInfo() { Id = "pt", CurrencySymbol = "€", Display = Resource.Country_Portugal });
            lCountries.Add(new CountryInfo() { Id = "pr", CurrencySymbol = "$", Display = Resource.Country_PuertoRico });
            lCountries.Add(new CountryInfo() { Id = "qa", CurrencySymbol = "QR", Display = Resource.Country_Qatar });
            lCountries.Add(new CountryInfo() { Id = "re", CurrencySymbol = "€", Display = Resource.Country_Reunion });
            lCountries.Add(new CountryInfo() { Id = "ro", CurrencySymbol = "RON", Display = Resource.Country_Romania });
            lCountries.Add(new CountryInfo() { Id = "ru", CurrencySymbol = "py6", Display = Resource.Country_RussianFederation });
            lCountries.Add(new CountryInfo() { Id = "rw", CurrencySymbol = "RF", Display = Resource.Country_Rwanda });
            lCountries.Add(new CountryInfo() { Id = "bl", CurrencySymbol = "€", Display = Resource.Country_SaintBarthelemy });
            lCountries.Add(new CountryInfo() { Id = "sh", CurrencySymbol = "£", Display = Resource.Country_SaintHelenaAscensionAndTristanDaCunha });
            lCountries.Add(new CountryInfo() { Id = "kn", CurrencySymbol = "$", Display = Resource.Country_SaintKittsAndNevis });
            lCountries.Add(new CountryInfo() { Id = "lc", CurrencySymbol = "$", Display = Resource.Country_SaintLucia });
            lCountries.Add(new CountryInfo() { Id = "mf", CurrencySymbol = "€", Display = Resource.Country_SaintMartin });
            lCountries.Add(new CountryInfo() { Id = "pm", CurrencySymbol = "€", Display = Resource.Country_SaintPierreAndMiquelon });
            lCountries.Add(new CountryInfo() { Id = "vc", CurrencySymbol = "$", Display = Resource.Country_SaintVincentAndTheGrenadines });
            lCountries.Add(new CountryInfo() { Id = "ws", CurrencySymbol = "WS$", Display = Resource.Country_Samoa });
            lCountries.Add(new CountryInfo() { Id = "sm", CurrencySymbol = "€", Display = Resource.Country_SanMarino });
            lCountries.Add(new CountryInfo() { Id = "st", CurrencySymbol = "Db", Display = Resource.Country_SaoTomeAndPrincipe });
            lCountries.Add(new CountryInfo() { Id = "sa", CurrencySymbol = "SR", Display = Resource.Country_SaudiArabia });
            lCountries.Add(new CountryInfo() { Id = "sn", CurrencySymbol = "CFA", Display = Resource.Country_Senegal });
            lCountries.Add(new CountryInfo() { Id = "rs", CurrencySymbol = "дин.", Display = Resource.Country_Serbia });
            lCountries.Add(new CountryInfo() { Id = "sc", CurrencySymbol = "SR", Display = Resource.Country_Seychelles });
            lCountries.Add(new CountryInfo() { Id = "sl", CurrencySymbol = "Le", Display = Resource.Country_SierraLeone });
            lCountries.Add(new CountryInfo() { Id = "sg", CurrencySymbol = "$", Display = Resource.Country_Singapore });
            // Sint Maarten and Curacao share "NAf.", including the trailing period.
            lCountries.Add(new CountryInfo() { Id = "sx", CurrencySymbol = "NAf.", Display = Resource.Country_SintMaarten });
            lCountries.Add(new CountryInfo() { Id = "sk", CurrencySymbol = "€", Display = Resource.Country_Slovakia });
            lCountries.Add(new CountryInfo() { Id = "si", CurrencySymbol = "€", Display = Resource.Country_Slovenia });
            lCountries.Add(new CountryInfo() { Id = "sb", CurrencySymbol = "$", Display = Resource.Country_SolomonIslands });
            lCountries.Add(new CountryInfo() { Id = "so", CurrencySymbol = "S", Display = Resource.Country_Somalia });
            // Lesotho and South Africa share "R".
            lCountries.Add(new CountryInfo() { Id = "za", CurrencySymbol = "R", Display = Resource.Country_SouthAfrica });
            // South Sudan uses "£", the same value as the United Kingdom, Falkland Islands,
            // Gibraltar, Guernsey, Isle of Man, Jersey and Saint Helena.
            lCountries.Add(new CountryInfo() { Id = "ss", CurrencySymbol = "£", Display = Resource.Country_SouthSudan });
            lCountries.Add(new CountryInfo() { Id = "es", CurrencySymbol = "€", Display = Resource.Country_Spain });
            lCountries.Add(new CountryInfo() { Id = "lk", CurrencySymbol = "Rs", Display = Resource.Country_SriLanka });
            lCountries.Add(new CountryInfo() { Id = "sd", CurrencySymbol = "SD", Display = Resource.Country_Sudan });
            lCountries.Add(new CountryInfo() { Id = "sr", CurrencySymbol = "$", Display = Resource.Country_Suriname });
            lCountries.Add(new CountryInfo() { Id = "sj", CurrencySymbol = "kr", Display = Resource.Country_SvalbardAndJanMayen });
            lCountries.Add(new CountryInfo() { Id = "sz", CurrencySymbol = "E", Display = Resource.Country_Swaziland });
            lCountries.Add(new CountryInfo() { Id = "se", CurrencySymbol = "kr", Display = Resource.Country_Sweden });
            lCountries.Add(new CountryInfo() { Id = "ch", CurrencySymbol = "CHF", Display = Resource.Country_Switzerland });
            lCountries.Add(new CountryInfo() { Id = "sy", CurrencySymbol = "£S", Display = Resource.Country_SyrianArabRepublic });
            lCountries.Add(new CountryInfo() { Id = "tw", CurrencySymbol = "NT$", Display = Resource.Country_Taiwan });
            lCountries.Add(new CountryInfo() { Id = "tj", CurrencySymbol = "смн", Display = Resource.Country_Tajikistan });
            lCountries.Add(new CountryInfo() { Id = "tz", CurrencySymbol = "TSh", Display = Resource.Country_TanzaniaUnitedRepublicOf });
            lCountries.Add(new CountryInfo() { Id = "th", CurrencySymbol = "THB", Display = Resource.Country_Thailand });
            lCountries.Add(new CountryInfo() { Id = "tl", CurrencySymbol = "$", Display = Resource.Country_TimorLeste });
            lCountries.Add(new CountryInfo() { Id = "tg", CurrencySymbol = "CFA", Display = Resource.Country_Togo });
            lCountries.Add(new CountryInfo() { Id = "tk", CurrencySymbol = "$", Display = Resource.Country_Tokelau });
            lCountries.Add(new CountryInfo() { Id = "to", CurrencySymbol = "T$", Display = Resource.Country_Tonga });
            lCountries.Add(new CountryInfo() { Id = "tt", CurrencySymbol = "$", Display = Resource.Country_TrinidadAndTobago });
            lCountries.Add(new CountryInfo() { Id = "tn", CurrencySymbol = "DT", Display = Resource.Country_Tunisia });
            lCountries.Add(new CountryInfo() { Id = "tr", CurrencySymbol = "TL", Display = Resource.Country_Turkey });
            lCountries.Add(new CountryInfo() { Id = "tm", CurrencySymbol = "m.", Display = Resource.Country_Turkmenistan });
            lCountries.Add(new CountryInfo() { Id = "tc", CurrencySymbol = "$", Display = Resource.Country_TurksAndCaicosIslands });
            lCountries.Add(new CountryInfo() { Id = "tv", CurrencySymbol = "$", Display = Resource.Country_Tuvalu });
            lCountries.Add(new CountryInfo() { Id = "ug", CurrencySymbol = "USh", Display = Resource.Country_Uganda });
            lCountries.Add(new CountryInfo() { Id = "ua", CurrencySymbol = "грн", Display = Resource.Country_Ukraine });
            lCountries.Add(new CountryInfo() { Id = "ae", CurrencySymbol = "DH", Display = Resource.Country_UnitedArabEmirates });
            lCountries.Add(new CountryInfo() { Id = "gb", CurrencySymbol = "£", Display = Resource.Country_UnitedKingdom });
            lCountries.Add(new CountryInfo() { Id = "us", CurrencySymbol = "$", Display = Resource.Country_UnitedStates });
            lCountries.Add(new CountryInfo() { Id = "um", CurrencySymbol = "$", Display = Resource.Country_UnitedStatesMinorOutlyingIslands });
            lCountries.Add(new CountryInfo() { Id = "uy", CurrencySymbol = "$", Display = Resource.Country_Uruguay });
            lCountries.Add(new CountryInfo() { Id = "uz", CurrencySymbol = "сўм", Display = Resource.Country_Uzbekistan });
            lCountries.Add(new CountryInfo() { Id = "vu", CurrencySymbol = "VT", Display = Resource.Country_Vanuatu });
            // Venezuela's "Bs." differs from Bolivia's "Bs" only by the trailing period, so the
            // two compare as unequal.
            lCountries.Add(new CountryInfo() { Id = "ve", CurrencySymbol = "Bs.", Display = Resource.Country_Venezuela });
            lCountries.Add(new CountryInfo() { Id = "vn", CurrencySymbol = "d", Display = Resource.Country_VietNam });
            lCountries.Add(new CountryInfo() { Id = "vg", CurrencySymbol = "$", Display = Resource.Country_VirginIslandsBritish });
            lCountries.Add(new CountryInfo() { Id = "vi", CurrencySymbol = "$", Display = Resource.Country_VirginIslandsUS });
            lCountries.Add(new CountryInfo() { Id = "wf", CurrencySymbol = "FCFP", Display = Resource.Country_WallisAndFutuna });
            lCountries.Add(new CountryInfo() { Id = "eh", CurrencySymbol = "DH", Display = Resource.Country_WesternSahara });
            lCountries.Add(new CountryInfo() { Id = "ye", CurrencySymbol = "YER", Display = Resource.Country_Yemen });
            lCountries.Add(new CountryInfo() { Id = "zm", CurrencySymbol = "K", Display = Resource.Country_Zambia });
            // Last entry. A new country can be inserted at its alphabetical position to keep the
            // ordering described above. Nothing in this method checks for duplicate Ids, so a
            // repeated Id would appear twice in both returned lists, and a search on Id would then
            // find only one of the two.
            lCountries.Add(new CountryInfo() { Id = "zw", CurrencySymbol = "$", Display = Resource.Country_Zimbabwe });

            // Hands the new list to the caller without keeping it. GetList stores it in the cache
            // field, while GetTranslatedList returns it as is, so each GetTranslatedList result is
            // a separate object.
            return lCountries;
        }
    }
}
