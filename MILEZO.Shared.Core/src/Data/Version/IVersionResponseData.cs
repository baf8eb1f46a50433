/*
 * Contract carrying a single settable Version string, with no format enforced here.
 */
namespace MILEZO.Shared.Core.Data.Version
{
    using System;

    public interface IVersionResponseData
    {
        string Version { get; set; }
    }
}
