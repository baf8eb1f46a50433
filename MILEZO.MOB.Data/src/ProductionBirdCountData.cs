/*
 * Carries bird counts as plain integers. Total is stored on its own rather than computed from
 * Female and Male, so nothing here keeps the three consistent.
 */
namespace MILEZO.MOB.Data {
    public class ProductionBirdCountData {
        // ---------------------------------------------------------------------
        //  Constructor
        // ---------------------------------------------------------------------

        public ProductionBirdCountData() { }

        // ---------------------------------------------------------------------
        //  Public Properties
        // ---------------------------------------------------------------------

        public int Total { get; set; }

        public int Female { get; set; }

        public int Male { get; set; }
    }
}
