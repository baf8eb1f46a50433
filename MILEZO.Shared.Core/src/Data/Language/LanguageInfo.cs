/*
 * Plain data holder for one language: its culture id, plus native, short and English display
 * names.
 */
using System;

namespace MILEZO.Shared.Core.Data.Language
{
    public class LanguageInfo : ILanguageInfo
    {
        public string Id { get; set; }

        public String NativeName { get; set; }

        public string ShortName { get; set; }

        public string DisplayName { get; set; }
    }
}
