/*
 * Settable language contract: an identifier plus native, short and display name strings.
 */
namespace MILEZO.Shared.Core.Data.Language
{
    public interface ILanguageInfo
    {
        string Id { get; set; }
        string NativeName { get; set; }
        string ShortName { get; set; }
        string DisplayName { get; set; }
    }
}
