/*
 * Holds a decimal value split by gender category, with a derived read-only Total. Extension
 * methods read or write the part chosen by a nullable Gender. Get and Set use the same mapping, so
 * a value set for a gender is read back for that same gender.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data {
    public class ProductionGenderedData {
        // ---------------------------------------------------------------------
        //  Constructor
        // ---------------------------------------------------------------------

        public ProductionGenderedData() { }

        // ---------------------------------------------------------------------
        //  Public Properties
        // ---------------------------------------------------------------------

        public decimal? Total {
            // Returns null only when all four parts are null; otherwise null parts count as 0. For
            // example, Female 10 with the rest null gives 10, not null.
            get {
                if ( this.Undefined != null ||
                     this.AsHatched != null  ||
                     this.Female != null     ||
                     this.Male != null ) {
                    return ( this.Undefined ?? 0 ) +
                           ( this.AsHatched ?? 0 ) +
                           ( this.Female ?? 0 ) +
                           ( this.Male ?? 0 );
                }
                return null;
            }
        }

        //----

        public decimal? Undefined { get; set; }

        public decimal? AsHatched { get; set; }

        public decimal? Female { get; set; }

        public decimal? Male { get; set; }
    }

    public static class ProductionGenderedDataExtensions {
        public static decimal? GetGenderedValue( this ProductionGenderedData genderedData
                                               , Gender? gender ) {

            // Any gender other than AsHatched, Male or Female, including null, falls through to
            // Undefined.
            if ( gender == Gender.AsHatched )
                return genderedData.AsHatched;
            else if ( gender == Gender.Male )
                return genderedData.Male;
            else if ( gender == Gender.Female )
                return genderedData.Female;
            else
                return genderedData.Undefined;
        }

        public static void SetGenderedValue( this ProductionGenderedData genderedData
                                           , Gender? gender
                                           , decimal? value ) {
            // Mirrors GetGenderedValue, so a null or unlisted gender writes to Undefined. Writing
            // a null value clears that part, and if the other parts are also null, Total becomes
            // null.
            if ( gender == Gender.AsHatched )
                genderedData.AsHatched = value;
            else if ( gender == Gender.Male )
                genderedData.Male = value;
            else if ( gender == Gender.Female )
                genderedData.Female = value;
            else
                genderedData.Undefined = value;
        }
    }
}
