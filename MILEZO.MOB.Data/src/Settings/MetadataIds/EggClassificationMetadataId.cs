/*
 * Holds the metadata id strings for egg classes: the Class A fields are size grades from XXL down
 * to XS, and the Class B fields are defect kinds.
 */
namespace MILEZO.MOB.Data.Settings.MetadataIds
{
    /// <summary>
    /// The fields are static readonly, not const, so they cannot serve as switch case labels. The
    /// strings are lower-case, and each begins with classa or classb followed by the size or
    /// defect.
    /// </summary>
    public static class EggClassificationMetadataId
    {
        public static readonly string ClassA_XXL_METADATA_ID = "classaxxl";
        public static readonly string ClassA_XL_METADATA_ID = "classaxl";
        public static readonly string ClassA_L_METADATA_ID = "classal";
        public static readonly string ClassA_M_METADATA_ID = "classam";
        public static readonly string ClassA_S_METADATA_ID = "classas";
        public static readonly string ClassA_XS_METADATA_ID = "classaxs";

        /// <summary>
        /// Class B ids are spelled independently of the field names; for example, ClassB_Deposits
        /// maps to "classbdeposit".
        /// </summary>
        public static readonly string ClassB_CrackedEggs_METADATA_ID = "classbcracked";
        public static readonly string ClassB_Blood_METADATA_ID = "classbblood";
        public static readonly string ClassB_Feces_METADATA_ID = "classbfeces";
        public static readonly string ClassB_Stability_METADATA_ID = "classbstability";
        public static readonly string ClassB_PolarCapChanged_METADATA_ID = "classbpolarcapchanged";
        public static readonly string ClassB_Deposits_METADATA_ID = "classbdeposit";
        public static readonly string ClassB_Round_METADATA_ID = "classbround";
        public static readonly string ClassB_Undulated_METADATA_ID = "classbundulated";
        public static readonly string ClassB_Floor_METADATA_ID = "classbfloor";
        public static readonly string ClassB_System_METADATA_ID = "classbsystem";
    }
}
