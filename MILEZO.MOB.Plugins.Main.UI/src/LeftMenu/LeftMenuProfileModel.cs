/*
 * Holds one profile row's data: a picture, two text lines that start empty, and a selection flag.
 */
using Android.Content;
using Android.Graphics;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuProfileModel
    {
        public Bitmap LeftIcon { get; set; }
        public string Text1 { get; set; } = string.Empty;
        public string Text2 { get; set; } = string.Empty;
        public bool IsSelected { get; set; }
    }
}
