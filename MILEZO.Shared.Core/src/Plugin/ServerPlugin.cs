/*
 * Leading zeros are plain decimal in C#, so 08 is eight; the numbers 2 to 4 have no name.
 */
namespace MILEZO.Shared.Core.Plugin
{
    public enum ServerPlugin
    {
        Core = 00,
        Main = 01,
        Export = 05,
        Batch = 06,
        Admin = 07,
        Report = 08,
        Production = 09,
        Turkey = 10,
        Duck = 11,
        Financial = 12,
        Feed = 13,
        Layer = 14,
        Assessment = 15
    }
}
