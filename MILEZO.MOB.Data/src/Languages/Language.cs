/*
 * Plain language record that LanguageManager fills from the shared language list, one entry per
 * supported culture.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Data.Language;

namespace MILEZO.MOB.Data.Languages
{
    public class Language : ILanguageInfo, IModel
    {
        public string Id { get; set; }
        public string NativeName { get; set; }
        public string ShortName { get; set; }
        public string DisplayName { get; set; }
    }
}
