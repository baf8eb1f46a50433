/*
 * Pairs a resource id with an API version number; it is used both for the entries of the version
 * table and for its lookup fallback.
 */
namespace MILEZO.MOB.Data {
    public class MilezoApiResourceVersionInfo {
        // ---------------------------------------------------------------------
        //  Constructor
        // ---------------------------------------------------------------------

        public MilezoApiResourceVersionInfo() { }

        /// <summary>
        /// Version defaults to 1 when omitted, and every table entry relies on that default.
        /// </summary>
        public MilezoApiResourceVersionInfo( string id, int version = 1 ) {
            this.Id = id;
            this.Version = version;
        }

        // ---------------------------------------------------------------------
        //  Public Properties
        // ---------------------------------------------------------------------

        public string Id { get; set; }

        public int Version { get; set; }
    }
}
