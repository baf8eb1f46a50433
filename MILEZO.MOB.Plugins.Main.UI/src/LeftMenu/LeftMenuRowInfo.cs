/*
 * Describes one left menu row: icon resource ids, enabled and selected flags, an attached value,
 * and a label given either as a string resource id or as literal text. -1 marks a missing
 * resource, and GetText resolves the label.
 */
using Android.Content;
using System.Text;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuRowInfo<TValue>
    {
        public bool IsEnabled { get; set; }
        public bool IsSelected { get; set; }
        public TValue Value { get; set; }
        public int LeftIconResId { get; set; }
        public int LeftIconResIdDisabled { get; set; }
        /// <summary>
        /// Both label sources can only be read inside the class or a subclass; callers get the
        /// label through GetText.
        /// </summary>
        public int TextResId { protected get; set; }
        public string Text { protected get; set; }

        /// <summary>
        /// Defaults to no icons, no label and an enabled row.
        /// </summary>
        public LeftMenuRowInfo() : this(-1, -1, -1, true)
        {
        }

        public LeftMenuRowInfo(int textId) : this(-1, -1, textId, true)
        {
        }

        public LeftMenuRowInfo(string text) : this(-1, -1, text, true)
        {
        }

        public LeftMenuRowInfo(int leftIcon, int leftIconDisabled, int textId, bool isEnabled = true)
        {
            LeftIconResId = leftIcon;
            LeftIconResIdDisabled = leftIconDisabled;
            TextResId = textId;
            Text = null;
            IsEnabled = isEnabled;
        }

        public LeftMenuRowInfo(int leftIcon, int leftIconDisabled, string text, bool isEnabled = true)
        {
            LeftIconResId = leftIcon;
            LeftIconResIdDisabled = leftIconDisabled;
            TextResId = -1;
            Text = text;
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Literal text wins over the resource id. For example, new LeftMenuRowInfo("Home") returns
        /// "Home", new LeftMenuRowInfo() returns an empty string, and new LeftMenuRowInfo(id) looks
        /// up id through the context. Setting Text later overrides an id given at construction.
        /// </summary>
        public string GetText(Context context)
        {
            if (Text != null)
            {
                return Text;
            }

            if (TextResId == -1)
            {
                return string.Empty;
            }

            return context.GetString(TextResId);
        }
    }
}
