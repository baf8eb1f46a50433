// Stand-in for the farm server: the in-memory store behind the generic resource API (JSON records per path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Stub
{
    /// <summary>
    /// One stored resource: its JSON as the client reads it and the server tick of its last change
    /// (what lastUpdated and changedresources compare against).
    /// </summary>
    public class Entry
    {
        public string Path;
        public JObject Data;
        public long Tick;
    }

    /// <summary>
    /// Resources per path, keyed by id, with soft delete. Callers hold the store's lock.
    /// </summary>
    public class ResourceStore
    {
        /// <summary>
        /// The resource paths that the client's API classes call with the generic list/get/post/put/delete.
        /// </summary>
        public static readonly HashSet<string> Paths = new HashSet<string>((
            "accessrights alarms assessments assessments/answergroups assessments/answers attachments batchreminders " +
            "broiler/campylobacters broiler/deadbirds broiler/feedconsumptions broiler/houseempties broiler/moveins " +
            "broiler/moveouts broiler/notes broiler/treatments broiler/vaccinations broiler/waterconsumptions broiler/weights " +
            "curveprofiles curveprofiles/climatevalues curveprofiles/eggvalues curveprofiles/feeds curveprofiles/feedvalues " +
            "curveprofiles/lightvalues curveprofiles/liveabilities curveprofiles/watervalues " +
            "duck/deadbirds duck/feedconsumptions duck/houseempties duck/maintainlitterqualities duck/moveins duck/moveouts " +
            "duck/moves duck/notes duck/treatments duck/vaccinations duck/waterconsumptions duck/weights " +
            "farms farms/alarms farms/fulllogs farms/hardwareissues farms/members farms/powerfailures farms/visits " +
            "feedmanagement/orders feedmanagement/suppliers " +
            "layercommercial/deadbirds layercommercial/eggcounts layercommercial/eggweights layercommercial/feedconsumptions " +
            "layercommercial/houseempties layercommercial/moveins layercommercial/moveouts layercommercial/notes " +
            "layercommercial/treatments layercommercial/vaccinations layercommercial/waterconsumptions layercommercial/weights " +
            "locations locations/cleaningdrinkingsystems locations/cleanings locations/disinfections " +
            "locations/eggcounts/machine_aggregate/daily locations/emergencypowersupplytest " +
            "locations/feedconsumptions/machine_aggregate/daily locations/humidities locations/humidities/machine_aggregate/daily " +
            "locations/logs locations/pestcontrols locations/temperatures locations/temperatures/machine_aggregate/daily " +
            "locations/waterconsumptions/machine_aggregate/daily locations/weights/machine_aggregate/daily " +
            "masterdata/animalcatchers masterdata/animalsuppliers masterdata/cleaningsubstances masterdata/components " +
            "masterdata/disinfectants masterdata/feedsuppliers masterdata/gasservices masterdata/internetservices " +
            "masterdata/medicaments masterdata/oils masterdata/oilsuppliers masterdata/pesticides masterdata/powerservices " +
            "masterdata/serviceproviders masterdata/suppliers masterdata/vaccines masterdata/veterinarians masterdata/waterservices " +
            "organizations organizations/users organizations/users/me production/lightinputs roles roles/permissions/me settings/uis " +
            "silolocations silos silos/cleanings silos/disinfections silos/feeddeliveries silos/filllevels silos/logs silos/maintenances " +
            "turkey/campylobacters turkey/deadbirds turkey/feedconsumptions turkey/gritfeedings turkey/houseempties " +
            "turkey/maintainlitterqualities turkey/moveins turkey/moveouts turkey/moves turkey/notes turkey/splitgenders " +
            "turkey/treatments turkey/vaccinations turkey/waterconsumptions turkey/weights")
            .Split(' ', StringSplitOptions.RemoveEmptyEntries));

        private readonly Dictionary<string, Dictionary<string, Entry>> mByPath = new Dictionary<string, Dictionary<string, Entry>>();
        private readonly Dictionary<string, Entry> mById = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
        private long mLastTick = DateTime.UtcNow.Ticks;

        /// <summary>
        /// The tick of the latest change; every later change gets a bigger one.
        /// </summary>
        public long LastTick => mLastTick;

        /// <summary>
        /// UTC ticks, strictly increasing.
        /// </summary>
        public long NextTick()
        {
            long tick = DateTime.UtcNow.Ticks;
            mLastTick = tick > mLastTick ? tick : mLastTick + 1;
            return mLastTick;
        }

        public IEnumerable<Entry> All(string path)
        {
            return mByPath.TryGetValue(path, out var entries) ? entries.Values : Enumerable.Empty<Entry>();
        }

        public Entry Find(string path, string id)
        {
            return id != null && mByPath.TryGetValue(path, out var entries) && entries.TryGetValue(id, out var entry) ? entry : null;
        }

        /// <summary>
        /// Adds a record; the client's id is kept (a new one is made when it sends none). Null when
        /// the id is taken.
        /// </summary>
        public Entry Create(string path, JObject body, string userId)
        {
            JObject data = Normalize(body);
            string id = GetString(data, "id");
            if (string.IsNullOrEmpty(id) || id == Guid.Empty.ToString())
            {
                id = Guid.NewGuid().ToString();
            }
            if (Find(path, id) != null)
            {
                return null;
            }
            long tick = NextTick();
            Set(data, "id", id);
            SetIfEmpty(data, "ctime", tick);
            SetIfEmpty(data, "mtime", tick);
            Set(data, "isDeleted", false);
            if (GetString(data, "isObsolete") == null)
            {
                Set(data, "isObsolete", false);
            }
            if (userId != null)
            {
                Set(data, "cby", userId);
                Set(data, "mby", userId);
            }
            Derive(data);

            var entry = new Entry { Path = path, Data = data, Tick = tick };
            if (!mByPath.TryGetValue(path, out var entries))
            {
                entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
                mByPath[path] = entries;
            }
            entries[id] = entry;
            mById[id] = entry;
            return entry;
        }

        /// <summary>
        /// Puts the sent fields over the stored ones (the id stays). The client sends an update with
        /// only its changed fields set and the others null, so a null leaves the stored value.
        /// </summary>
        public void Update(Entry entry, JObject body, string userId)
        {
            JObject data = Normalize(body);
            foreach (JProperty property in data.Properties())
            {
                if (property.Name != "id" && property.Value.Type != JTokenType.Null)
                {
                    Set(entry.Data, property.Name, property.Value);
                }
            }
            entry.Tick = NextTick();
            string mtime = GetString(data, "mtime");
            if (mtime == null || mtime == "0")
            {
                Set(entry.Data, "mtime", entry.Tick);
            }
            if (userId != null)
            {
                Set(entry.Data, "mby", userId);
            }
            Derive(entry.Data);
        }

        /// <summary>
        /// Soft delete: the record stays, marked deleted, so later lists with lastUpdated bring the
        /// deletion to the other clients.
        /// </summary>
        public void Delete(Entry entry, long? mtime, string userId)
        {
            entry.Tick = NextTick();
            Set(entry.Data, "isDeleted", true);
            Set(entry.Data, "mtime", mtime ?? entry.Tick);
            if (userId != null)
            {
                Set(entry.Data, "mby", userId);
            }
        }

        /// <summary>
        /// Records that name no farm or organisation take them from the record they refer to
        /// (locationId, siloId, curveProfileId, objectId, farmId...), so farm and organisation
        /// filters find them.
        /// </summary>
        private void Derive(JObject data)
        {
            foreach (string field in new[] { "farmId", "organizationId" })
            {
                if (GetString(data, field) != null)
                {
                    continue;
                }
                foreach (JProperty property in data.Properties().ToList())
                {
                    if (property.Name == "id" || !property.Name.EndsWith("Id", StringComparison.Ordinal) || property.Value.Type != JTokenType.String)
                    {
                        continue;
                    }
                    if (mById.TryGetValue((string)property.Value, out Entry referred) && referred.Data != data)
                    {
                        string value = GetString(referred.Data, field);
                        if (value != null)
                        {
                            Set(data, field, value);
                            break;
                        }
                    }
                }
            }
        }

        #region JSON helpers
        /// <summary>
        /// Top-level names in camelCase, so a record reads the same whatever casing the client wrote.
        /// </summary>
        public static JObject Normalize(JObject body)
        {
            var data = new JObject();
            foreach (JProperty property in body.Properties())
            {
                string name = property.Name.Length > 0 && char.IsUpper(property.Name[0])
                    ? char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1) : property.Name;
                data[name] = property.Value.DeepClone();
            }
            return data;
        }

        public static string GetString(JObject data, string name)
        {
            JToken token = data.GetValue(name, StringComparison.OrdinalIgnoreCase);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }
            return token is JValue value ? Convert.ToString(value.Value, CultureInfo.InvariantCulture) : token.ToString();
        }

        public static void Set(JObject data, string name, JToken value)
        {
            JProperty existing = data.Properties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (existing != null && existing.Name != name)
            {
                existing.Remove();
            }
            data[name] = value?.DeepClone() ?? JValue.CreateNull();
        }

        private static void SetIfEmpty(JObject data, string name, long value)
        {
            string current = GetString(data, name);
            if (current == null || current == "0")
            {
                Set(data, name, value);
            }
        }

        /// <summary>
        /// A query value matches a field when both read alike (GUIDs in any form, text ignoring
        /// case); a missing field matches a type's default (False, 0, the empty GUID), as the
        /// client's non-nullable fields read it.
        /// </summary>
        public static bool Matches(JObject data, string name, string value)
        {
            string actual = GetString(data, name);
            if (actual == null)
            {
                return value == "" || value == "0" || string.Equals(value, "false", StringComparison.OrdinalIgnoreCase)
                    || (Guid.TryParse(value, out Guid empty) && empty == Guid.Empty);
            }
            if (Guid.TryParse(actual, out Guid left) && Guid.TryParse(value, out Guid right))
            {
                return left == right;
            }
            return string.Equals(actual, value, StringComparison.OrdinalIgnoreCase);
        }
        #endregion JSON helpers
    }
}
