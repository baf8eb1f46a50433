/*
 * Read-only contract exposing a single Name string; no setter is declared.
 */
namespace MILEZO.Shared.Core.Data.Type
{
    using System;

    public interface ITypeResponseData
    {
        string Name { get; }
    }
}
