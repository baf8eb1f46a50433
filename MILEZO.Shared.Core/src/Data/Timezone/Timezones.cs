/*
 * Keeps a fixed catalog of time zones and turns area/location identifiers into the host's
 * TimeZoneInfo objects. LoadData builds the selectable rows. Each row pairs an identifier such as
 * America/New_York with a Windows zone id, a display string read from the resource class, and a
 * fixed UTC offset. LoadMapzone builds a wider table that links identifiers to Windows ids.
 * GetList and GetMapzones each build their table on the first call and return that same static
 * instance afterwards, while GetTranslatedList rebuilds the rows on every call. On its first call
 * GetTimeZone goes through GetList to fill a static dictionary of resolved zones, so the caches
 * fill on their own schedules and only when asked for.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Data.Timezone
{
  /// <summary>
  /// Every member is static, and the three static fields start out null. Each field is filled the
  /// first time its accessor runs and is never cleared or reset afterwards. Once a table is built,
  /// the same objects serve every caller for the rest of the process. Changes to LoadData or
  /// LoadMapzone are therefore seen only by caches that have not been built yet, which in practice
  /// means a fresh process.
  /// </summary>
  public class Timezones
  {
    /// <summary>
    /// Holds the rows cached from LoadData and stays null until the first call to GetList or
    /// GetTimeZone. The Display strings in these rows are the values read from the resource class
    /// when the list was built, and they are not read again later. GetTranslatedList never reads or
    /// writes this field.
    /// </summary>
    static List<ITzInfo> sList;
    /// <summary>
    /// Holds the cached result of LoadMapzone and stays null until GetMapzones is first called.
    /// Nothing else in the class reads it. In particular, GetTimeZone builds its keys only from the
    /// GetList rows, never from this table.
    /// </summary>
    static List<Mapzone> sMapzones;
    /// <summary>
    /// Maps each row Id from GetList to the TimeZoneInfo the host returns for that row's
    /// WindowsTzId. The dictionary uses the default string comparer, so lookups are ordinal and
    /// case-sensitive: America/New_York matches and america/new_york does not. A row whose Windows
    /// id could not be resolved gets no key at all, rather than a key with a null value.
    /// </summary>
    static Dictionary<string, TimeZoneInfo> sTzDic;

    /// <summary>
    /// Returns the shared cached list itself, not a copy. An item that one caller adds, removes or
    /// reorders is seen by every later caller. If GetTimeZone has not yet built its dictionary,
    /// such a change is also reflected in which Ids it indexes.
    /// </summary>
    public static List<ITzInfo> GetList()
    {
      // The null test is the only thing that decides whether to build the list. The first call
      // pays for creating every row and reading every Display resource; later calls skip the
      // branch and return the stored list at once.
      if (sList == null)
      {
        // LoadData returns a new list on each call. Storing it here is what makes this one
        // instance the list that all callers of GetList, and the dictionary built in GetTimeZone,
        // share.
        sList = LoadData();
      }
      // The result is never null after the branch above, because LoadData always returns a
      // populated list. Callers can iterate it without a null check.
      return sList;
    }

    /// <summary>
    /// Returns the cached table that links identifiers to Windows ids, shared by every caller just
    /// like GetList. The table is many-to-one from Id to Windows id: Europe/Berlin, Europe/Rome and
    /// Europe/Amsterdam, for example, all carry W. Europe Standard Time. A search by WindowsTzId
    /// can therefore match several entries, so a caller that needs a single answer has to choose
    /// one.
    /// </summary>
    public static List<Mapzone> GetMapzones()
    {
      // Same lazy pattern as GetList. The first call builds every entry, and later calls reuse the
      // stored list until the process ends.
      if (sMapzones == null)
      {
        // LoadMapzone creates a new list each time, so this assignment fixes the single instance
        // that all later callers receive.
        sMapzones = LoadMapzone();
      }
      // Never null once the branch above has run, since LoadMapzone always returns a populated
      // list.
      return sMapzones;
    }

    /// <summary>
    /// Unlike GetList, this builds a new list on every call and does not touch sList. The Display
    /// values are read from Shared.Core.Resources.Resource as the list is built. If those
    /// properties depend on something that can change, such as the culture they are resolved for,
    /// each call reflects the current state, while GetList keeps the strings from its own first
    /// call. The caller owns the returned list and can sort or filter it without affecting other
    /// callers. Every row is allocated again on each call.
    /// </summary>
    public static List<ITzInfo> GetTranslatedList()
    {
      // Produces the same rows that GetList built the first time. Only Display can differ between
      // calls; Id, WindowsTzId, UtcOffset and UtcOffsetString are literals.
      var list = LoadData();
      return list;
    }

    /// <summary>
    /// Resolves a row Id to the host's TimeZoneInfo for that row's Windows id. For example,
    /// Asia/Tokyo finds the row with Tokyo Standard Time and returns the zone the host holds under
    /// that id. An Id that exists only in LoadMapzone, such as America/Vancouver or Pacific/Niue,
    /// returns null because only LoadData rows become keys. A null timezoneId makes TryGetValue
    /// throw ArgumentNullException. Unlike the row's fixed UtcOffset, the returned zone carries its
    /// own adjustment rules.
    /// </summary>
    public static TimeZoneInfo GetTimeZone(string timezoneId)
    {
      // Stays null when TryGetValue misses, because the out parameter receives the default value
      // of its reference type on failure. That null is what the method returns to signal "not
      // found".
      TimeZoneInfo tz;
      // The dictionary is built once, on the first call, from whatever GetList holds at that
      // moment. Rows added to the shared list after that point are never indexed. Rows removed
      // from it after that point stay resolvable here.
      if (sTzDic == null)
      {
        // The empty dictionary is stored before the loop fills it. From this point on sTzDic is
        // non-null, so the build branch is not entered again even if the loop below ends up adding
        // fewer keys than there are rows.
        sTzDic = new Dictionary<string, TimeZoneInfo> { };
        // Calls GetList rather than LoadData, so the keys come from the shared cached rows. As a
        // side effect, this fills sList if nothing had called GetList before.
        foreach (var row in GetList())
        {
          // Each row is resolved inside its own try, so an unknown Windows id costs only that one
          // row. Without the per-row try, a single failure would abort the loop after sTzDic had
          // already been assigned. The remaining rows would then never be added, because the null
          // check above would not run the build again.
          try
          {
            // Uses the indexer rather than Add, so if two rows shared an Id the later row's zone
            // would replace the earlier one instead of throwing. FindSystemTimeZoneById looks the
            // id up in the host's time zone data and throws when it finds no entry. The empty
            // catch turns that failure into a missing key, so which rows resolve depends on the
            // machine the code runs on. For example, if the host knows Tokyo Standard Time,
            // Asia/Tokyo becomes a key; if it does not, GetTimeZone("Asia/Tokyo") returns null.
            sTzDic[row.Id] = TimeZoneInfo.FindSystemTimeZoneById(row.WindowsTzId);
          }
          catch
          {
          }
        }
      }
      // A miss can come from an Id that is absent, an Id with different letter case, or a row
      // whose Windows id failed to resolve. All three end the same way, with tz still null, and no
      // exception tells them apart.
      sTzDic.TryGetValue(timezoneId, out tz);
      // Callers must check for null. The same TimeZoneInfo object is returned on every call for a
      // given Id, since the dictionary holds one instance per key.
      return tz;
    }

    /// <summary>
    /// Builds the selectable zone rows from literals. Only the Display strings are read at run
    /// time, from the resource class. Each row states the zone's offset twice: UtcOffset in
    /// minutes, and UtcOffsetString as UTC followed by a sign, two-digit hours and two-digit
    /// minutes. For example, -270 minutes is -4 h 30 min, written UTC-04:30; 345 minutes is +5 h 45
    /// min, written UTC+05:45; 840 is +14 h, written UTC+14:00. A zero offset is written as plain
    /// UTC rather than UTC+00:00.
    /// </summary>
    private static List<ITzInfo> LoadData()
    {
      // UtcOffset never decreases down the list, running from -660 to 840, so showing the rows in
      // list order sorts them by offset. A new row must go in at its offset to keep that order.
      // Within one offset the Ids are not in alphabetical order. UtcOffset and UtcOffsetString are
      // separate literals that nothing keeps in step, so both must be edited together. WindowsTzId
      // must be an id the host's FindSystemTimeZoneById accepts, or GetTimeZone leaves that row
      // out. UtcOffset is a constant, while the TimeZoneInfo from GetTimeZone can report a
      // different offset when daylight saving time applies: America/New_York stays at -300 here
      // but may be -240 there.
      var list = new List<ITzInfo>()
      {
        new TzInfo {Id = "Pacific/Pago_Pago", WindowsTzId = "UTC-11", Display = Shared.Core.Resources.Resource.UTC11, UtcOffset = -660, UtcOffsetString = "UTC-11:00"},
        new TzInfo {Id = "Pacific/Honolulu", WindowsTzId = "Hawaiian Standard Time", Display = Shared.Core.Resources.Resource.HawaiianST, UtcOffset = -600, UtcOffsetString = "UTC-10:00"},
        new TzInfo {Id = "America/Anchorage", WindowsTzId = "Alaskan Standard Time", Display = Shared.Core.Resources.Resource.AlaskanST, UtcOffset = -540, UtcOffsetString = "UTC-09:00"},
        new TzInfo {Id = "America/Los_Angeles", WindowsTzId = "Pacific Standard Time", Display = Shared.Core.Resources.Resource.PacificST, UtcOffset = -480, UtcOffsetString = "UTC-08:00"},
        new TzInfo {Id = "America/Phoenix", WindowsTzId = "US Mountain Standard Time", Display = Shared.Core.Resources.Resource.USMountainST, UtcOffset = -420, UtcOffsetString = "UTC-07:00"},
        new TzInfo {Id = "America/Chihuahua", WindowsTzId = "Mountain Standard Time (Mexico)", Display = Shared.Core.Resources.Resource.MountainSTMexico, UtcOffset = -420, UtcOffsetString = "UTC-07:00"},
        new TzInfo {Id = "America/Denver", WindowsTzId = "Mountain Standard Time", Display = Shared.Core.Resources.Resource.MountainST, UtcOffset = -420, UtcOffsetString = "UTC-07:00"},
        new TzInfo {Id = "America/Guatemala", WindowsTzId = "Central America Standard Time", Display = Shared.Core.Resources.Resource.CentralAmericaST, UtcOffset = -360, UtcOffsetString = "UTC-06:00"},
        new TzInfo {Id = "America/Chicago", WindowsTzId = "Central Standard Time", Display = Shared.Core.Resources.Resource.CentralST, UtcOffset = -360, UtcOffsetString = "UTC-06:00"},
        new TzInfo {Id = "America/Mexico_City", WindowsTzId = "Central Standard Time (Mexico)", Display = Shared.Core.Resources.Resource.CentralSTMexico, UtcOffset = -360, UtcOffsetString = "UTC-06:00"},
        new TzInfo {Id = "America/Regina", WindowsTzId = "Canada Central Standard Time", Display = Shared.Core.Resources.Resource.CanadaCentralST, UtcOffset = -360, UtcOffsetString = "UTC-06:00"},
        new TzInfo {Id = "America/Bogota", WindowsTzId = "SA Pacific Standard Time", Display = Shared.Core.Resources.Resource.SAPacificST, UtcOffset = -300, UtcOffsetString = "UTC-05:00"},
        new TzInfo {Id = "America/Cancun", WindowsTzId = "Eastern Standard Time (Mexico)", Display = Shared.Core.Resources.Resource.EasternSTMexico, UtcOffset = -300, UtcOffsetString = "UTC-05:00"},
        new TzInfo {Id = "America/New_York", WindowsTzId = "Eastern Standard Time", Display = Shared.Core.Resources.Resource.EasternST, UtcOffset = -300, UtcOffsetString = "UTC-05:00"},
        new TzInfo {Id = "America/Indiana/Indianapolis", WindowsTzId = "US Eastern Standard Time", Display = Shared.Core.Resources.Resource.USEasternST, UtcOffset = -300, UtcOffsetString = "UTC-05:00"},
        new TzInfo {Id = "America/Caracas", WindowsTzId = "Venezuela Standard Time", Display = Shared.Core.Resources.Resource.VenezuelaST, UtcOffset = -270, UtcOffsetString = "UTC-04:30"},
        new TzInfo {Id = "America/Asuncion", WindowsTzId = "Paraguay Standard Time", Display = Shared.Core.Resources.Resource.ParaguayST, UtcOffset = -240, UtcOffsetString = "UTC-04:00"},
        new TzInfo {Id = "America/Halifax", WindowsTzId = "Atlantic Standard Time", Display = Shared.Core.Resources.Resource.AtlanticST, UtcOffset = -240, UtcOffsetString = "UTC-04:00"},
        new TzInfo {Id = "America/Cuiaba", WindowsTzId = "Central Brazilian Standard Time", Display = Shared.Core.Resources.Resource.CentralBrazilianST, UtcOffset = -240, UtcOffsetString = "UTC-04:00"},
        new TzInfo {Id = "America/La_Paz", WindowsTzId = "SA Western Standard Time", Display = Shared.Core.Resources.Resource.SAWesternST, UtcOffset = -240, UtcOffsetString = "UTC-04:00"},
        new TzInfo {Id = "America/St_Johns", WindowsTzId = "Newfoundland Standard Time", Display = Shared.Core.Resources.Resource.NewfoundlandST, UtcOffset = -210, UtcOffsetString = "UTC-03:30"},
        new TzInfo {Id = "America/Sao_Paulo", WindowsTzId = "E. South America Standard Time", Display = Shared.Core.Resources.Resource.ESouthAmericaST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Cayenne", WindowsTzId = "SA Eastern Standard Time", Display = Shared.Core.Resources.Resource.SAEasternST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Argentina/Buenos_Aires", WindowsTzId = "Argentina Standard Time", Display = Shared.Core.Resources.Resource.ArgentinaST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Godthab", WindowsTzId = "Greenland Standard Time", Display = Shared.Core.Resources.Resource.GreenlandST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Montevideo", WindowsTzId = "Montevideo Standard Time", Display = Shared.Core.Resources.Resource.MontevideoST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Bahia", WindowsTzId = "Bahia Standard Time", Display = Shared.Core.Resources.Resource.BahiaST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Santiago", WindowsTzId = "Pacific SA Standard Time", Display = Shared.Core.Resources.Resource.PacificSAST, UtcOffset = -180, UtcOffsetString = "UTC-03:00"},
        new TzInfo {Id = "America/Noronha", WindowsTzId = "UTC-02", Display = Shared.Core.Resources.Resource.UTC02, UtcOffset = -120, UtcOffsetString = "UTC-02:00"},
        new TzInfo {Id = "Atlantic/Azores", WindowsTzId = "Azores Standard Time", Display = Shared.Core.Resources.Resource.AzoresST, UtcOffset = -60, UtcOffsetString = "UTC-01:00"},
        new TzInfo {Id = "Atlantic/Cape_Verde", WindowsTzId = "Cape Verde Standard Time", Display = Shared.Core.Resources.Resource.CapeVerdeST, UtcOffset = -60, UtcOffsetString = "UTC-01:00"},
        new TzInfo {Id = "Africa/Casablanca", WindowsTzId = "Morocco Standard Time", Display = Shared.Core.Resources.Resource.MoroccoST, UtcOffset = 0, UtcOffsetString = "UTC"},
        new TzInfo {Id = "America/Danmarkshavn", WindowsTzId = "UTC", Display = Shared.Core.Resources.Resource.UTC, UtcOffset = 0, UtcOffsetString = "UTC"},
        new TzInfo {Id = "Europe/London", WindowsTzId = "GMT Standard Time", Display = Shared.Core.Resources.Resource.GMTST, UtcOffset = 0, UtcOffsetString = "UTC"},
        new TzInfo {Id = "Atlantic/Reykjavik", WindowsTzId = "Greenwich Standard Time", Display = Shared.Core.Resources.Resource.GreenwichST, UtcOffset = 0, UtcOffsetString = "UTC"},
        new TzInfo {Id = "Europe/Berlin", WindowsTzId = "W. Europe Standard Time", Display = Shared.Core.Resources.Resource.WEuropeST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Europe/Budapest", WindowsTzId = "Central Europe Standard Time", Display = Shared.Core.Resources.Resource.CentralEuropeST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Europe/Paris", WindowsTzId = "Romance Standard Time", Display = Shared.Core.Resources.Resource.RomanceST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Europe/Warsaw", WindowsTzId = "Central European Standard Time", Display = Shared.Core.Resources.Resource.CentralEuropeanST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Africa/Lagos", WindowsTzId = "W. Central Africa Standard Time", Display = Shared.Core.Resources.Resource.WCentralAfricaST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Africa/Windhoek", WindowsTzId = "Namibia Standard Time", Display = Shared.Core.Resources.Resource.NamibiaST, UtcOffset = 60, UtcOffsetString = "UTC+01:00"},
        new TzInfo {Id = "Asia/Amman", WindowsTzId = "Jordan Standard Time", Display = Shared.Core.Resources.Resource.JordanST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Europe/Athens", WindowsTzId = "GTB Standard Time", Display = Shared.Core.Resources.Resource.GTBST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Asia/Beirut", WindowsTzId = "Middle East Standard Time", Display = Shared.Core.Resources.Resource.MiddleEastST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Africa/Cairo", WindowsTzId = "Egypt Standard Time", Display = Shared.Core.Resources.Resource.EgyptST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Asia/Damascus", WindowsTzId = "Syria Standard Time", Display = Shared.Core.Resources.Resource.SyriaST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Europe/Chisinau", WindowsTzId = "E. Europe Standard Time", Display = Shared.Core.Resources.Resource.EEuropeST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Africa/Johannesburg", WindowsTzId = "South Africa Standard Time", Display = Shared.Core.Resources.Resource.SouthAfricaST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Europe/Kiev", WindowsTzId = "FLE Standard Time", Display = Shared.Core.Resources.Resource.FLEST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Europe/Istanbul", WindowsTzId = "Turkey Standard Time", Display = Shared.Core.Resources.Resource.TurkeyST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Asia/Jerusalem", WindowsTzId = "Israel Standard Time", Display = Shared.Core.Resources.Resource.IsraelST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Europe/Kaliningrad", WindowsTzId = "Kaliningrad Standard Time", Display = Shared.Core.Resources.Resource.KaliningradST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Africa/Tripoli", WindowsTzId = "Libya Standard Time", Display = Shared.Core.Resources.Resource.LibyaST, UtcOffset = 120, UtcOffsetString = "UTC+02:00"},
        new TzInfo {Id = "Asia/Baghdad", WindowsTzId = "Arabic Standard Time", Display = Shared.Core.Resources.Resource.ArabicST, UtcOffset = 180, UtcOffsetString = "UTC+03:00"},
        new TzInfo {Id = "Asia/Riyadh", WindowsTzId = "Arab Standard Time", Display = Shared.Core.Resources.Resource.ArabST, UtcOffset = 180, UtcOffsetString = "UTC+03:00"},
        new TzInfo {Id = "Europe/Minsk", WindowsTzId = "Belarus Standard Time", Display = Shared.Core.Resources.Resource.BelarusST, UtcOffset = 180, UtcOffsetString = "UTC+03:00"},
        new TzInfo {Id = "Europe/Moscow", WindowsTzId = "Russian Standard Time", Display = Shared.Core.Resources.Resource.RussianST, UtcOffset = 180, UtcOffsetString = "UTC+03:00"},
        new TzInfo {Id = "Africa/Nairobi", WindowsTzId = "E. Africa Standard Time", Display = Shared.Core.Resources.Resource.EAfricaST, UtcOffset = 180, UtcOffsetString = "UTC+03:00"},
        new TzInfo {Id = "Asia/Tehran", WindowsTzId = "Iran Standard Time", Display = Shared.Core.Resources.Resource.IranST, UtcOffset = 210, UtcOffsetString = "UTC+03:30"},
        new TzInfo {Id = "Asia/Dubai", WindowsTzId = "Arabian Standard Time", Display = Shared.Core.Resources.Resource.ArabianST, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Asia/Baku", WindowsTzId = "Azerbaijan Standard Time", Display = Shared.Core.Resources.Resource.AzerbaijanST, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Europe/Samara", WindowsTzId = "Russia Time Zone 3", Display = Shared.Core.Resources.Resource.RussiaTimeZone3, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Indian/Mauritius", WindowsTzId = "Mauritius Standard Time", Display = Shared.Core.Resources.Resource.MauritiusST, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Asia/Tbilisi", WindowsTzId = "Georgian Standard Time", Display = Shared.Core.Resources.Resource.GeorgianST, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Asia/Yerevan", WindowsTzId = "Caucasus Standard Time", Display = Shared.Core.Resources.Resource.CaucasusST, UtcOffset = 240, UtcOffsetString = "UTC+04:00"},
        new TzInfo {Id = "Asia/Kabul", WindowsTzId = "Afghanistan Standard Time", Display = Shared.Core.Resources.Resource.AfghanistanST, UtcOffset = 270, UtcOffsetString = "UTC+04:30"},
        new TzInfo {Id = "Asia/Tashkent", WindowsTzId = "West Asia Standard Time", Display = Shared.Core.Resources.Resource.WestAsiaST, UtcOffset = 300, UtcOffsetString = "UTC+05:00"},
        new TzInfo {Id = "Asia/Yekaterinburg", WindowsTzId = "Ekaterinburg Standard Time", Display = Shared.Core.Resources.Resource.EkaterinburgST, UtcOffset = 300, UtcOffsetString = "UTC+05:00"},
        new TzInfo {Id = "Asia/Karachi", WindowsTzId = "Pakistan Standard Time", Display = Shared.Core.Resources.Resource.PakistanST, UtcOffset = 300, UtcOffsetString = "UTC+05:00"},
        new TzInfo {Id = "Asia/Calcutta", WindowsTzId = "India Standard Time", Display = Shared.Core.Resources.Resource.IndiaST, UtcOffset = 330, UtcOffsetString = "UTC+05:30"},
        new TzInfo {Id = "Asia/Colombo", WindowsTzId = "Sri Lanka Standard Time", Display = Shared.Core.Resources.Resource.SriLankaST, UtcOffset = 330, UtcOffsetString = "UTC+05:30"},
        new TzInfo {Id = "Asia/Katmandu", WindowsTzId = "Nepal Standard Time", Display = Shared.Core.Resources.Resource.NepalST, UtcOffset = 345, UtcOffsetString = "UTC+05:45"},
        new TzInfo {Id = "Asia/Almaty", WindowsTzId = "Central Asia Standard Time", Display = Shared.Core.Resources.Resource.CentralAsiaST, UtcOffset = 360, UtcOffsetString = "UTC+06:00"},
        new TzInfo {Id = "Asia/Dhaka", WindowsTzId = "Bangladesh Standard Time", Display = Shared.Core.Resources.Resource.BangladeshST, UtcOffset = 360, UtcOffsetString = "UTC+06:00"},
        new TzInfo {Id = "Asia/Novosibirsk", WindowsTzId = "N. Central Asia Standard Time", Display = Shared.Core.Resources.Resource.NCentralAsiaST, UtcOffset = 360, UtcOffsetString = "UTC+06:00"},
        new TzInfo {Id = "Asia/Rangoon", WindowsTzId = "Myanmar Standard Time", Display = Shared.Core.Resources.Resource.MyanmarST, UtcOffset = 390, UtcOffsetString = "UTC+06:30"},
        new TzInfo {Id = "Asia/Bangkok", WindowsTzId = "SE Asia Standard Time", Display = Shared.Core.Resources.Resource.SEAsiaST, UtcOffset = 420, UtcOffsetString = "UTC+07:00"},
        new TzInfo {Id = "Asia/Krasnoyarsk", WindowsTzId = "North Asia Standard Time", Display = Shared.Core.Resources.Resource.NorthAsiaST, UtcOffset = 420, UtcOffsetString = "UTC+07:00"},
        new TzInfo {Id = "Asia/Shanghai", WindowsTzId = "China Standard Time", Display = Shared.Core.Resources.Resource.ChinaST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Asia/Irkutsk", WindowsTzId = "North Asia East Standard Time", Display = Shared.Core.Resources.Resource.NorthAsiaEastST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Asia/Singapore", WindowsTzId = "Singapore Standard Time", Display = Shared.Core.Resources.Resource.SingaporeST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Australia/Perth", WindowsTzId = "W. Australia Standard Time", Display = Shared.Core.Resources.Resource.WAustraliaST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Asia/Taipei", WindowsTzId = "Taipei Standard Time", Display = Shared.Core.Resources.Resource.TaipeiST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Asia/Ulaanbaatar", WindowsTzId = "Ulaanbaatar Standard Time", Display = Shared.Core.Resources.Resource.UlaanbaatarST, UtcOffset = 480, UtcOffsetString = "UTC+08:00"},
        new TzInfo {Id = "Asia/Tokyo", WindowsTzId = "Tokyo Standard Time", Display = Shared.Core.Resources.Resource.TokyoST, UtcOffset = 540, UtcOffsetString = "UTC+09:00"},
        new TzInfo {Id = "Asia/Seoul", WindowsTzId = "Korea Standard Time", Display = Shared.Core.Resources.Resource.KoreaST, UtcOffset = 540, UtcOffsetString = "UTC+09:00"},
        new TzInfo {Id = "Asia/Yakutsk", WindowsTzId = "Yakutsk Standard Time", Display = Shared.Core.Resources.Resource.YakutskST, UtcOffset = 540, UtcOffsetString = "UTC+09:00"},
        new TzInfo {Id = "Australia/Adelaide", WindowsTzId = "Cen. Australia Standard Time", Display = Shared.Core.Resources.Resource.CenAustraliaST, UtcOffset = 570, UtcOffsetString = "UTC+09:30"},
        new TzInfo {Id = "Australia/Darwin", WindowsTzId = "AUS Central Standard Time", Display = Shared.Core.Resources.Resource.AUSCentralST, UtcOffset = 570, UtcOffsetString = "UTC+09:30"},
        new TzInfo {Id = "Australia/Brisbane", WindowsTzId = "E. Australia Standard Time", Display = Shared.Core.Resources.Resource.EAustraliaST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Australia/Sydney", WindowsTzId = "AUS Eastern Standard Time", Display = Shared.Core.Resources.Resource.AUSEasternST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Pacific/Port_Moresby", WindowsTzId = "West Pacific Standard Time", Display = Shared.Core.Resources.Resource.WestPacificST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Australia/Hobart", WindowsTzId = "Tasmania Standard Time", Display = Shared.Core.Resources.Resource.TasmaniaST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Asia/Magadan", WindowsTzId = "Magadan Standard Time", Display = Shared.Core.Resources.Resource.MagadanST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Asia/Vladivostok", WindowsTzId = "Vladivostok Standard Time", Display = Shared.Core.Resources.Resource.VladivostokST, UtcOffset = 600, UtcOffsetString = "UTC+10:00"},
        new TzInfo {Id = "Asia/Sakhalin", WindowsTzId = "Sakhalin Standard Time", Display = Shared.Core.Resources.Resource.SakhalinST, UtcOffset = 660, UtcOffsetString = "UTC+11:00"},
        new TzInfo {Id = "Pacific/Guadalcanal", WindowsTzId = "Central Pacific Standard Time", Display = Shared.Core.Resources.Resource.CentralPacificST, UtcOffset = 660, UtcOffsetString = "UTC+11:00"},
        new TzInfo {Id = "Asia/Kamchatka", WindowsTzId = "Russia Time Zone 11", Display = Shared.Core.Resources.Resource.RussiaTimeZone11, UtcOffset = 720, UtcOffsetString = "UTC+12:00"},
        new TzInfo {Id = "Pacific/Auckland", WindowsTzId = "New Zealand Standard Time", Display = Shared.Core.Resources.Resource.NewZealandST, UtcOffset = 720, UtcOffsetString = "UTC+12:00"},
        new TzInfo {Id = "Pacific/Tarawa", WindowsTzId = "UTC+12", Display = Shared.Core.Resources.Resource.UTC12, UtcOffset = 720, UtcOffsetString = "UTC+12:00"},
        new TzInfo {Id = "Pacific/Fiji", WindowsTzId = "Fiji Standard Time", Display = Shared.Core.Resources.Resource.FijiST, UtcOffset = 720, UtcOffsetString = "UTC+12:00"},
        new TzInfo {Id = "Pacific/Tongatapu", WindowsTzId = "Tonga Standard Time", Display = Shared.Core.Resources.Resource.TongaST, UtcOffset = 780, UtcOffsetString = "UTC+13:00"},
        new TzInfo {Id = "Pacific/Apia", WindowsTzId = "Samoa Standard Time", Display = Shared.Core.Resources.Resource.SamoaST, UtcOffset = 780, UtcOffsetString = "UTC+13:00"},
        new TzInfo {Id = "Pacific/Kiritimati", WindowsTzId = "Line Islands Standard Time", Display = Shared.Core.Resources.Resource.LineIslandsST, UtcOffset = 840, UtcOffsetString = "UTC+14:00"},
      };

      // Returns a new list on every call and leaves caching to the caller. GetList stores the
      // first result, and GetTranslatedList depends on getting a fresh list each time.
      return list;
    }

    /// <summary>
    /// Builds a table that links identifiers to Windows zone ids and is wider than LoadData. It
    /// includes Windows ids that have no LoadData row, such as Aleutian Standard Time for
    /// America/Adak and Marquesas Standard Time for Pacific/Marquesas. It also lists several
    /// identifiers under one Windows id, such as America/Guatemala, America/Belize and
    /// America/Costa_Rica under Central America Standard Time. Entries have no display text or
    /// offset. A caller that needs those has to find the LoadData row with the same WindowsTzId,
    /// and for Windows ids like Aleutian Standard Time there is none.
    /// </summary>
    private static List<Mapzone> LoadMapzone()
    {
      // Entries are grouped by Windows id, roughly in order of offset. The order has no effect on
      // lookups here because nothing in this class indexes the table. Nothing here builds a
      // dictionary from these entries, so a repeated Id or Windows id would not throw. A caller
      // that turns the list into a dictionary keyed by Id with Add would fail on a repeated Id, so
      // each new entry needs a distinct Id.
      var list = new List<Mapzone>()
      {
        new Mapzone { WindowsTzId = "UTC-11", Id = "Pacific/Pago_Pago" },
        new Mapzone { WindowsTzId = "UTC-11", Id = "Pacific/Niue" },
        new Mapzone { WindowsTzId = "UTC-11", Id = "Pacific/Midway" },
        new Mapzone { WindowsTzId = "Aleutian Standard Time", Id = "America/Adak" },
        new Mapzone { WindowsTzId = "Hawaiian Standard Time", Id = "Pacific/Honolulu" },
        new Mapzone { WindowsTzId = "Hawaiian Standard Time", Id = "Pacific/Rarotonga" },
        new Mapzone { WindowsTzId = "Hawaiian Standard Time", Id = "Pacific/Tahiti" },
        new Mapzone { WindowsTzId = "Hawaiian Standard Time", Id = "Pacific/Johnston" },
        new Mapzone { WindowsTzId = "Marquesas Standard Time", Id = "Pacific/Marquesas" },
        new Mapzone { WindowsTzId = "Alaskan Standard Time", Id = "America/Anchorage" },
        new Mapzone { WindowsTzId = "Alaskan Standard Time", Id = "America/Juneau" },
        new Mapzone { WindowsTzId = "Alaskan Standard Time", Id = "America/Nome" },
        new Mapzone { WindowsTzId = "Alaskan Standard Time", Id = "America/Yakutat" },
        new Mapzone { WindowsTzId = "UTC-09", Id = "Pacific/Gambier" },
        new Mapzone { WindowsTzId = "Pacific Standard Time (Mexico)", Id = "America/Tijuana" },
        new Mapzone { WindowsTzId = "UTC-08", Id = "Pacific/Pitcairn" },
        new Mapzone { WindowsTzId = "Pacific Standard Time", Id = "America/Los_Angeles" },
        new Mapzone { WindowsTzId = "Pacific Standard Time", Id = "America/Vancouver" },
        new Mapzone { WindowsTzId = "Pacific Standard Time", Id = "America/Dawson" },
        new Mapzone { WindowsTzId = "Pacific Standard Time", Id = "America/Whitehorse" },
        new Mapzone { WindowsTzId = "US Mountain Standard Time", Id = "America/Phoenix" },
        new Mapzone { WindowsTzId = "US Mountain Standard Time", Id = "America/Dawson_Creek" },
        new Mapzone { WindowsTzId = "US Mountain Standard Time", Id = "America/Hermosillo" },
        new Mapzone { WindowsTzId = "Mountain Standard Time (Mexico)", Id = "America/Chihuahua" },
        new Mapzone { WindowsTzId = "Mountain Standard Time (Mexico)", Id = "America/Mazatlan" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Denver" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Edmonton" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Cambridge_Bay" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Inuvik" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Yellowknife" },
        new Mapzone { WindowsTzId = "Mountain Standard Time", Id = "America/Boise" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/Guatemala" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/Belize" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/Costa_Rica" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "Pacific/Galapagos" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/Tegucigalpa" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/Managua" },
        new Mapzone { WindowsTzId = "Central America Standard Time", Id = "America/El_Salvador" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Chicago" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Winnipeg" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Rainy_River" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Rankin_Inlet" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Resolute" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Indiana/Knox" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Indiana/Tell_City" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/Menominee" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/North_Dakota/Center" },
        new Mapzone { WindowsTzId = "Central Standard Time", Id = "America/North_Dakota/New_Salem" },
        new Mapzone { WindowsTzId = "Easter Island Standard Time", Id = "Pacific/Easter" },
        new Mapzone { WindowsTzId = "Central Standard Time (Mexico)", Id = "America/Mexico_City" },
        new Mapzone { WindowsTzId = "Central Standard Time (Mexico)", Id = "America/Merida" },
        new Mapzone { WindowsTzId = "Central Standard Time (Mexico)", Id = "America/Monterrey" },
        new Mapzone { WindowsTzId = "Canada Central Standard Time", Id = "America/Regina" },
        new Mapzone { WindowsTzId = "Canada Central Standard Time", Id = "America/Swift_Current" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Bogota" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Rio_Branco" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Eirunepe" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Guayaquil" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Jamaica" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Cayman" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Panama" },
        new Mapzone { WindowsTzId = "SA Pacific Standard Time", Id = "America/Lima" },
        new Mapzone { WindowsTzId = "Eastern Standard Time (Mexico)", Id = "America/Cancun" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/New_York" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Nassau" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Toronto" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Iqaluit" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Montreal" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Nipigon" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Pangnirtung" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Thunder_Bay" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Detroit" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Indiana/Petersburg" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Indiana/Vincennes" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Indiana/Winamac" },
        new Mapzone { WindowsTzId = "Eastern Standard Time", Id = "America/Kentucky/Monticello" },
        new Mapzone { WindowsTzId = "Haiti Standard Time", Id = "America/Port-au-Prince" },
        new Mapzone { WindowsTzId = "Cuba Standard Time", Id = "America/Havana" },
        new Mapzone { WindowsTzId = "US Eastern Standard Time", Id = "America/Indiana/Marengo" },
        new Mapzone { WindowsTzId = "US Eastern Standard Time", Id = "America/Indiana/Vevay" },
        new Mapzone { WindowsTzId = "Paraguay Standard Time", Id = "America/Asuncion" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "America/Halifax" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "Atlantic/Bermuda" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "America/Glace_Bay" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "America/Goose_Bay" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "America/Moncton" },
        new Mapzone { WindowsTzId = "Atlantic Standard Time", Id = "America/Thule" },
        new Mapzone { WindowsTzId = "Venezuela Standard Time", Id = "America/Caracas" },
        new Mapzone { WindowsTzId = "Central Brazilian Standard Time", Id = "America/Cuiaba" },
        new Mapzone { WindowsTzId = "Central Brazilian Standard Time", Id = "America/Campo_Grande" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/La_Paz" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Antigua" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Anguilla" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Aruba" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Barbados" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/St_Barthelemy" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Manaus" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Boa_Vista" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Porto_Velho" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Blanc-Sablon" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Curacao" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Dominica" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Santo_Domingo" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Grenada" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Guadeloupe" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Guyana" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/St_Kitts" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/St_Lucia" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Marigot" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Martinique" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Montserrat" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Puerto_Rico" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Port_of_Spain" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/St_Vincent" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/Tortola" },
        new Mapzone { WindowsTzId = "SA Western Standard Time", Id = "America/St_Thomas" },
        new Mapzone { WindowsTzId = "Pacific SA Standard Time", Id = "America/Santiago" },
        new Mapzone { WindowsTzId = "Turks And Caicos Standard Time", Id = "America/Grand_Turk" },
        new Mapzone { WindowsTzId = "Newfoundland Standard Time", Id = "America/St_Johns" },
        new Mapzone { WindowsTzId = "Tocantins Standard Time", Id = "America/Araguaina" },
        new Mapzone { WindowsTzId = "E. South America Standard Time", Id = "America/Sao_Paulo" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Cayenne" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "Antarctica/Rothera" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Fortaleza" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Belem" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Maceio" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Recife" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Santarem" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "Atlantic/Stanley" },
        new Mapzone { WindowsTzId = "SA Eastern Standard Time", Id = "America/Paramaribo" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/La_Rioja" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/Rio_Gallegos" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/Salta" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/San_Juan" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/San_Luis" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/Tucuman" },
        new Mapzone { WindowsTzId = "Argentina Standard Time", Id = "America/Argentina/Ushuaia" },
        new Mapzone { WindowsTzId = "Greenland Standard Time", Id = "America/Godthab" },
        new Mapzone { WindowsTzId = "Montevideo Standard Time", Id = "America/Montevideo" },
        new Mapzone { WindowsTzId = "Magallanes Standard Time", Id = "Antarctica/Palmer" },
        new Mapzone { WindowsTzId = "Saint Pierre Standard Time", Id = "America/Miquelon" },
        new Mapzone { WindowsTzId = "Bahia Standard Time", Id = "America/Bahia" },
        new Mapzone { WindowsTzId = "UTC-02", Id = "America/Noronha" },
        new Mapzone { WindowsTzId = "UTC-02", Id = "Atlantic/South_Georgia" },
        new Mapzone { WindowsTzId = "Azores Standard Time", Id = "Atlantic/Azores" },
        new Mapzone { WindowsTzId = "Azores Standard Time", Id = "America/Scoresbysund" },
        new Mapzone { WindowsTzId = "Cape Verde Standard Time", Id = "Atlantic/Cape_Verde" },
        new Mapzone { WindowsTzId = "UTC", Id = "America/Danmarkshavn" },
        new Mapzone { WindowsTzId = "Morocco Standard Time", Id = "Africa/Casablanca" },
        new Mapzone { WindowsTzId = "Morocco Standard Time", Id = "Africa/El_Aaiun" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/London" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Atlantic/Canary" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/Guernsey" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/Dublin" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/Isle_of_Man" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/Jersey" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Europe/Lisbon" },
        new Mapzone { WindowsTzId = "GMT Standard Time", Id = "Atlantic/Madeira" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Atlantic/Reykjavik" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Ouagadougou" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Abidjan" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Accra" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Banjul" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Conakry" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Bissau" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Monrovia" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Bamako" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Nouakchott" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Atlantic/St_Helena" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Freetown" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Dakar" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Sao_Tome" },
        new Mapzone { WindowsTzId = "Greenwich Standard Time", Id = "Africa/Lome" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Berlin" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Andorra" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Vienna" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Zurich" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Gibraltar" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Rome" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Vaduz" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Luxembourg" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Monaco" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Malta" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Amsterdam" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Oslo" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Stockholm" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Arctic/Longyearbyen" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/San_Marino" },
        new Mapzone { WindowsTzId = "W. Europe Standard Time", Id = "Europe/Vatican" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Budapest" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Tirane" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Prague" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Podgorica" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Belgrade" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Ljubljana" },
        new Mapzone { WindowsTzId = "Central Europe Standard Time", Id = "Europe/Bratislava" },
        new Mapzone { WindowsTzId = "Romance Standard Time", Id = "Europe/Paris" },
        new Mapzone { WindowsTzId = "Romance Standard Time", Id = "Europe/Brussels" },
        new Mapzone { WindowsTzId = "Romance Standard Time", Id = "Europe/Copenhagen" },
        new Mapzone { WindowsTzId = "Romance Standard Time", Id = "Europe/Madrid" },
        new Mapzone { WindowsTzId = "Romance Standard Time", Id = "Africa/Ceuta" },
        new Mapzone { WindowsTzId = "Central European Standard Time", Id = "Europe/Warsaw" },
        new Mapzone { WindowsTzId = "Central European Standard Time", Id = "Europe/Sarajevo" },
        new Mapzone { WindowsTzId = "Central European Standard Time", Id = "Europe/Zagreb" },
        new Mapzone { WindowsTzId = "Central European Standard Time", Id = "Europe/Skopje" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Lagos" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Luanda" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Porto-Novo" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Kinshasa" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Bangui" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Brazzaville" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Douala" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Algiers" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Libreville" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Malabo" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Niamey" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Ndjamena" },
        new Mapzone { WindowsTzId = "W. Central Africa Standard Time", Id = "Africa/Tunis" },
        new Mapzone { WindowsTzId = "Namibia Standard Time", Id = "Africa/Windhoek" },
        new Mapzone { WindowsTzId = "Jordan Standard Time", Id = "Asia/Amman" },
        new Mapzone { WindowsTzId = "GTB Standard Time", Id = "Europe/Bucharest" },
        new Mapzone { WindowsTzId = "GTB Standard Time", Id = "Asia/Nicosia" },
        new Mapzone { WindowsTzId = "GTB Standard Time", Id = "Europe/Athens" },
        new Mapzone { WindowsTzId = "Middle East Standard Time", Id = "Asia/Beirut" },
        new Mapzone { WindowsTzId = "Egypt Standard Time", Id = "Africa/Cairo" },
        new Mapzone { WindowsTzId = "E. Europe Standard Time", Id = "Europe/Chisinau" },
        new Mapzone { WindowsTzId = "Syria Standard Time", Id = "Asia/Damascus" },
        new Mapzone { WindowsTzId = "West Bank Standard Time", Id = "Asia/Gaza" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Johannesburg" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Bujumbura" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Gaborone" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Lubumbashi" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Maseru" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Blantyre" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Maputo" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Kigali" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Mbabane" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Lusaka" },
        new Mapzone { WindowsTzId = "South Africa Standard Time", Id = "Africa/Harare" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Kiev" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Mariehamn" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Sofia" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Tallinn" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Helsinki" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Vilnius" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Riga" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Uzhgorod" },
        new Mapzone { WindowsTzId = "FLE Standard Time", Id = "Europe/Zaporozhye" },
        new Mapzone { WindowsTzId = "Israel Standard Time", Id = "Asia/Jerusalem" },
        new Mapzone { WindowsTzId = "Kaliningrad Standard Time", Id = "Europe/Kaliningrad" },
        new Mapzone { WindowsTzId = "Libya Standard Time", Id = "Africa/Tripoli" },
        new Mapzone { WindowsTzId = "Arabic Standard Time", Id = "Asia/Baghdad" },
        new Mapzone { WindowsTzId = "Turkey Standard Time", Id = "Europe/Istanbul" },
        new Mapzone { WindowsTzId = "Arab Standard Time", Id = "Asia/Riyadh" },
        new Mapzone { WindowsTzId = "Arab Standard Time", Id = "Asia/Bahrain" },
        new Mapzone { WindowsTzId = "Arab Standard Time", Id = "Asia/Kuwait" },
        new Mapzone { WindowsTzId = "Arab Standard Time", Id = "Asia/Qatar" },
        new Mapzone { WindowsTzId = "Arab Standard Time", Id = "Asia/Aden" },
        new Mapzone { WindowsTzId = "Belarus Standard Time", Id = "Europe/Minsk" },
        new Mapzone { WindowsTzId = "Russian Standard Time", Id = "Europe/Moscow" },
        new Mapzone { WindowsTzId = "Russian Standard Time", Id = "Europe/Volgograd" },
        new Mapzone { WindowsTzId = "Russian Standard Time", Id = "Europe/Simferopol" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Nairobi" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Antarctica/Syowa" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Djibouti" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Addis_Ababa" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Indian/Comoro" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Indian/Antananarivo" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Khartoum" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Mogadishu" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Dar_es_Salaam" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Africa/Kampala" },
        new Mapzone { WindowsTzId = "E. Africa Standard Time", Id = "Indian/Mayotte" },
        new Mapzone { WindowsTzId = "Iran Standard Time", Id = "Asia/Tehran" },
        new Mapzone { WindowsTzId = "Arabian Standard Time", Id = "Asia/Dubai" },
        new Mapzone { WindowsTzId = "Arabian Standard Time", Id = "Asia/Muscat" },
        new Mapzone { WindowsTzId = "Azerbaijan Standard Time", Id = "Asia/Baku" },
        new Mapzone { WindowsTzId = "Russia Time Zone 3", Id = "Europe/Samara" },
        new Mapzone { WindowsTzId = "Mauritius Standard Time", Id = "Indian/Mauritius" },
        new Mapzone { WindowsTzId = "Mauritius Standard Time", Id = "Indian/Reunion" },
        new Mapzone { WindowsTzId = "Mauritius Standard Time", Id = "Indian/Mahe" },
        new Mapzone { WindowsTzId = "Georgian Standard Time", Id = "Asia/Tbilisi" },
        new Mapzone { WindowsTzId = "Caucasus Standard Time", Id = "Asia/Yerevan" },
        new Mapzone { WindowsTzId = "Afghanistan Standard Time", Id = "Asia/Kabul" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Tashkent" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Antarctica/Mawson" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Oral" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Aqtau" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Aqtobe" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Indian/Maldives" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Indian/Kerguelen" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Dushanbe" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Ashgabat" },
        new Mapzone { WindowsTzId = "West Asia Standard Time", Id = "Asia/Samarkand" },
        new Mapzone { WindowsTzId = "Ekaterinburg Standard Time", Id = "Asia/Yekaterinburg" },
        new Mapzone { WindowsTzId = "Pakistan Standard Time", Id = "Asia/Karachi" },
        new Mapzone { WindowsTzId = "Sri Lanka Standard Time", Id = "Asia/Colombo" },
        new Mapzone { WindowsTzId = "Nepal Standard Time", Id = "Asia/Katmandu" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Asia/Almaty" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Antarctica/Vostok" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Asia/Urumqi" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Indian/Chagos" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Asia/Bishkek" },
        new Mapzone { WindowsTzId = "Central Asia Standard Time", Id = "Asia/Qyzylorda" },
        new Mapzone { WindowsTzId = "Bangladesh Standard Time", Id = "Asia/Dhaka" },
        new Mapzone { WindowsTzId = "Bangladesh Standard Time", Id = "Asia/Thimphu" },
        new Mapzone { WindowsTzId = "Omsk Standard Time", Id = "Asia/Omsk" },
        new Mapzone { WindowsTzId = "Myanmar Standard Time", Id = "Asia/Rangoon" },
        new Mapzone { WindowsTzId = "Myanmar Standard Time", Id = "Indian/Cocos" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Asia/Bangkok" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Antarctica/Davis" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Indian/Christmas" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Asia/Jakarta" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Asia/Pontianak" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Asia/Phnom_Penh" },
        new Mapzone { WindowsTzId = "SE Asia Standard Time", Id = "Asia/Vientiane" },
        new Mapzone { WindowsTzId = "W. Mongolia Standard Time", Id = "Asia/Hovd" },
        new Mapzone { WindowsTzId = "North Asia Standard Time", Id = "Asia/Krasnoyarsk" },
        new Mapzone { WindowsTzId = "North Asia Standard Time", Id = "Asia/Novokuznetsk" },
        new Mapzone { WindowsTzId = "N. Central Asia Standard Time", Id = "Asia/Novosibirsk" },
        new Mapzone { WindowsTzId = "China Standard Time", Id = "Asia/Shanghai" },
        new Mapzone { WindowsTzId = "China Standard Time", Id = "Asia/Hong_Kong" },
        new Mapzone { WindowsTzId = "China Standard Time", Id = "Asia/Macau" },
        new Mapzone { WindowsTzId = "North Asia East Standard Time", Id = "Asia/Irkutsk" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Singapore" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Brunei" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Makassar" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Kuala_Lumpur" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Kuching" },
        new Mapzone { WindowsTzId = "Singapore Standard Time", Id = "Asia/Manila" },
        new Mapzone { WindowsTzId = "W. Australia Standard Time", Id = "Australia/Perth" },
        new Mapzone { WindowsTzId = "Taipei Standard Time", Id = "Asia/Taipei" },
        new Mapzone { WindowsTzId = "Ulaanbaatar Standard Time", Id = "Asia/Ulaanbaatar" },
        new Mapzone { WindowsTzId = "Ulaanbaatar Standard Time", Id = "Asia/Choibalsan" },
        new Mapzone { WindowsTzId = "Aus Central W. Standard Time", Id = "Australia/Eucla" },
        new Mapzone { WindowsTzId = "Tokyo Standard Time", Id = "Asia/Tokyo" },
        new Mapzone { WindowsTzId = "Tokyo Standard Time", Id = "Asia/Jayapura" },
        new Mapzone { WindowsTzId = "Tokyo Standard Time", Id = "Pacific/Palau" },
        new Mapzone { WindowsTzId = "Tokyo Standard Time", Id = "Asia/Dili" },
        new Mapzone { WindowsTzId = "Korea Standard Time", Id = "Asia/Seoul" },
        new Mapzone { WindowsTzId = "Korea Standard Time", Id = "Asia/Pyongyang" },
        new Mapzone { WindowsTzId = "Yakutsk Standard Time", Id = "Asia/Yakutsk" },
        new Mapzone { WindowsTzId = "Cen. Australia Standard Time", Id = "Australia/Adelaide" },
        new Mapzone { WindowsTzId = "Cen. Australia Standard Time", Id = "Australia/Broken_Hill" },
        new Mapzone { WindowsTzId = "AUS Central Standard Time", Id = "Australia/Darwin" },
        new Mapzone { WindowsTzId = "E. Australia Standard Time", Id = "Australia/Brisbane" },
        new Mapzone { WindowsTzId = "E. Australia Standard Time", Id = "Australia/Lindeman" },
        new Mapzone { WindowsTzId = "AUS Eastern Standard Time", Id = "Australia/Sydney" },
        new Mapzone { WindowsTzId = "AUS Eastern Standard Time", Id = "Australia/Melbourne" },
        new Mapzone { WindowsTzId = "West Pacific Standard Time", Id = "Pacific/Port_Moresby" },
        new Mapzone { WindowsTzId = "West Pacific Standard Time", Id = "Antarctica/DumontDUrville" },
        new Mapzone { WindowsTzId = "West Pacific Standard Time", Id = "Pacific/Truk" },
        new Mapzone { WindowsTzId = "West Pacific Standard Time", Id = "Pacific/Guam" },
        new Mapzone { WindowsTzId = "West Pacific Standard Time", Id = "Pacific/Saipan" },
        new Mapzone { WindowsTzId = "Tasmania Standard Time", Id = "Australia/Hobart" },
        new Mapzone { WindowsTzId = "Tasmania Standard Time", Id = "Australia/Currie" },
        new Mapzone { WindowsTzId = "Vladivostok Standard Time", Id = "Asia/Vladivostok" },
        new Mapzone { WindowsTzId = "Lord Howe Standard Time", Id = "Australia/Lord_Howe" },
        new Mapzone { WindowsTzId = "Magadan Standard Time", Id = "Asia/Magadan" },
        new Mapzone { WindowsTzId = "Norfolk Standard Time", Id = "Pacific/Norfolk" },
        new Mapzone { WindowsTzId = "Sakhalin Standard Time", Id = "Asia/Sakhalin" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Pacific/Guadalcanal" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Antarctica/Casey" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Pacific/Ponape" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Pacific/Kosrae" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Pacific/Noumea" },
        new Mapzone { WindowsTzId = "Central Pacific Standard Time", Id = "Pacific/Efate" },
        new Mapzone { WindowsTzId = "Russia Time Zone 11", Id = "Asia/Kamchatka" },
        new Mapzone { WindowsTzId = "Russia Time Zone 11", Id = "Asia/Anadyr" },
        new Mapzone { WindowsTzId = "New Zealand Standard Time", Id = "Pacific/Auckland" },
        new Mapzone { WindowsTzId = "New Zealand Standard Time", Id = "Antarctica/McMurdo" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Tarawa" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Majuro" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Kwajalein" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Nauru" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Funafuti" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Wake" },
        new Mapzone { WindowsTzId = "UTC+12", Id = "Pacific/Wallis" },
        new Mapzone { WindowsTzId = "Fiji Standard Time", Id = "Pacific/Fiji" },
        new Mapzone { WindowsTzId = "Chatham Islands Standard Time", Id = "Pacific/Chatham" },
        new Mapzone { WindowsTzId = "UTC+13", Id = "Pacific/Enderbury" },
        new Mapzone { WindowsTzId = "UTC+13", Id = "Pacific/Fakaofo" },
        new Mapzone { WindowsTzId = "Tonga Standard Time", Id = "Pacific/Tongatapu" },
        new Mapzone { WindowsTzId = "Samoa Standard Time", Id = "Pacific/Apia" },
        new Mapzone { WindowsTzId = "Line Islands Standard Time", Id = "Pacific/Kiritimati" },
      };

      // Like LoadData, returns a new list on every call; GetMapzones keeps only the first one and
      // hands that instance to every caller.
      return list;
    }
  }
}
