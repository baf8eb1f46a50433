/*
 * Exposes a Country's currency symbol as a string property, passing values through unchanged, with
 * the metadata id country_currencysymbol and a localized display name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Countries.Property
{
    public class CurrencySymbolProperty : BaseTypeStringObjProperty<Country>
    {
        /// <summary>
        /// Carries the country_ prefix, unlike the plain id used by IdProperty.
        /// </summary>
        public static readonly string METADATA_ID = "country_currencysymbol";

        protected override string InternalValue
        {
            get
            {
                return Obj.CurrencySymbol;
            }
            set
            {
                Obj.CurrencySymbol = value;
            }
        }

        public CurrencySymbolProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CountryPropertyName_CurrencySymbol,
                ValueType = DataType.String
            };
        }
    }
}
