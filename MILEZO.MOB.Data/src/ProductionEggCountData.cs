/*
 * Carries egg counts as nullable decimals, where null means no value was set. Total is stored
 * separately and is not derived here from Class_A and Class_B.
 */
namespace MILEZO.MOB.Data {
    public class ProductionEggCountData {
        // ---------------------------------------------------------------------
        //  Constructor
        // ---------------------------------------------------------------------

        public ProductionEggCountData() { }

        // ---------------------------------------------------------------------
        //  Public Properties
        // ---------------------------------------------------------------------

        public decimal? Total { get; set; }

        public decimal? Class_A { get; set; }

        public decimal? Class_B { get; set; }
    }
}
