/*
 * Combinable text style bits; for example, Italic | Bold equals 3.
 */
using System;

namespace MILEZO.MOB.UI.Widget
{
    [Flags]
    public enum TextStyle
    {
        Normal = 0,
        Italic = 1,
        Bold = 2,
        SemiBold = 4,
        ExtraBold = 8
    }
}
