using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Java.Lang;

namespace MILEZO.MOB.UI.Helper
{
    /// <summary>
    ///     A class that extends <see cref="TextView" />'s function.
    /// </summary>
    public static class TextViewClickSpanExtensions
    {
        //reference : http://stackoverflow.com/questions/21490293/android-textview-onclick-event-on-part-of-the-text-answer
        /// <summary>
        ///     Specify the clickable text in this <see cref="TextView" />.
        /// </summary>
        /// <param name="view">To apply this function to a <see cref="TextView" />.</param>
        /// <param name="tag">Passed <see cref="ClickSpan.IOnClickListener" /> as the tag value.</param>
        /// <param name="clickableText">Text to specify a position that has clickable event.</param>
        /// <param name="listener">To be subscribed for the clicking event.</param>
        public static void Clickify(this TextView view,
            string tag, string clickableText, ClickSpan.IOnClickListener listener)
        {
            var spannableText = view.TextFormatted;
            var str = spannableText.ToString();

            var span = new ClickSpan(tag, listener);

            // Only the first occurrence becomes clickable. If the text isn't found, the view is
            // left unchanged.
            var startIndexOfLink = str.IndexOf(clickableText);
            var endIndex = startIndexOfLink + clickableText.Length;
            if (startIndexOfLink == -1)
                return;

            // Spannable text is changed in place. Any other text is copied into a SpannableString
            // and set back on the view.
            if (spannableText is ISpannable)
            {
                ((ISpannable)spannableText).SetSpan(span, startIndexOfLink, endIndex, SpanTypes.ExclusiveExclusive);
            }
            else
            {
                var spannable = SpannableString.ValueOf(spannableText);
                spannable.SetSpan(span, startIndexOfLink, endIndex, SpanTypes.ExclusiveExclusive);
                view.TextFormatted = spannable;
            }

            var movementMethod = view.MovementMethod;
            // Spans receive clicks only while the view uses LinkMovementMethod. An existing one is
            // kept.
            if (movementMethod == null || !(movementMethod is LinkMovementMethod))
            {
                view.MovementMethod = LinkMovementMethod.Instance;
            }
        }
    }
}
