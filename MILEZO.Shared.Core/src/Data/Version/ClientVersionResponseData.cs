/*
 * Version data per client platform: Android, IOS and Web each hold a minimum and a current
 * version, both as an int and as a string.
 */
namespace MILEZO.Shared.Core.Data.Version
{
    using System;

    public interface IClientVersionResponseData
    {
        IClientVersionInfoData Android { get; set; }

        IClientVersionInfoData IOS { get; set; }

        IClientVersionInfoData Web { get; set; }
    }

    public interface IClientVersionInfoData
    {
        int Min { get; set; }

        string MinStr { get; set; }

        int Current { get; set; }

        string CurrentStr { get; set; }
    }
}
