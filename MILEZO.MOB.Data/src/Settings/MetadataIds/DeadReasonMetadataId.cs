/*
 * Holds the metadata id strings for dead bird reasons; the dead reason boolean properties take
 * their METADATA_ID from here.
 */
namespace MILEZO.MOB.Data.Settings.MetadataIds
{
    /// <summary>
    /// The fields are static readonly, not const, so they are set at run time and cannot appear in
    /// switch case labels or attribute arguments.
    /// </summary>
    public static class DeadReasonMetadataId
    {
        public static readonly string DEAD_METADATA_ID = "dead";
        public static readonly string CARDIACDEATH_METADATA_ID = "cardiacdeath";
        public static readonly string SUFFOCATION_METADATA_ID = "suffocation";
        public static readonly string CRUSHED_METADATA_ID = "crushed";
        public static readonly string PREDATOR_METADATA_ID = "predator";
        public static readonly string ABNORMAL_METADATA_ID = "abnormal";
        public static readonly string SMALL_METADATA_ID = "small";
        public static readonly string EMACIATED_METADATA_ID = "emaciated";
        public static readonly string CANNIBALISM_METADATA_ID = "cannibalism";
        public static readonly string LEGPROBLEM_METADATA_ID = "legproblem";
        public static readonly string DIARRHEA_METADATA_ID = "diarrhea";
        public static readonly string RESPIRATORYDISEASES_METADATA_ID = "respiratorydiseases";
        public static readonly string OTHERDISEASES_METADATA_ID = "otherdiseases";
        public static readonly string OTHERREASONS_METADATA_ID = "otherreasons";
    }
}
