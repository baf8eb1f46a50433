/*
 * Holds a fixed table of API resource ids, each at the default version 1, and looks up the version
 * entry for a given id. GetResourceVersion scans this shared list and, for ids not present, falls
 * back to a new version-1 entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data {
    public class MilezoApiResourceVersionData {
        public static readonly List< MilezoApiResourceVersionInfo > ApiCurrentVersions = new List< MilezoApiResourceVersionInfo >() {
                new MilezoApiResourceVersionInfo( "masterdata" ),
                new MilezoApiResourceVersionInfo( "locations" ),
                new MilezoApiResourceVersionInfo( "batchreminders" ),
                new MilezoApiResourceVersionInfo( "roles" ),
                new MilezoApiResourceVersionInfo( "farms" ),
                new MilezoApiResourceVersionInfo( "historylogs" ),
                new MilezoApiResourceVersionInfo( "countries" ),
                new MilezoApiResourceVersionInfo( "accessrights" ),
                new MilezoApiResourceVersionInfo( "changedresources" ),
                new MilezoApiResourceVersionInfo( "organizations" ),
                new MilezoApiResourceVersionInfo( "languages" ),
                new MilezoApiResourceVersionInfo( "attachments" ),
                new MilezoApiResourceVersionInfo( "silos" ),
                new MilezoApiResourceVersionInfo( "users" ),
                new MilezoApiResourceVersionInfo( "timezones" ),
                new MilezoApiResourceVersionInfo( "type" ),
                new MilezoApiResourceVersionInfo( "silolocations" ),
        };

        // ---------------------------------------------------------------------

        public static MilezoApiResourceVersionInfo GetResourceVersion( string resourceId ) {
            // Matches with exact, case-sensitive string equality and takes the first hit. For
            // example, "farms" returns the listed entry, while "Farms" or null finds nothing.
            MilezoApiResourceVersionInfo isFound
                    = MilezoApiResourceVersionData.ApiCurrentVersions
                                               .Where( p => p.Id == resourceId )
                                               .FirstOrDefault();
            // A match is the shared list instance itself, so changing its Version affects every
            // later caller. The fallback is a new object each time and is never added to the list.
            return ( isFound != null )
                           ? isFound
                           : new MilezoApiResourceVersionInfo( string.Empty, 1 );
        }
    }
}
