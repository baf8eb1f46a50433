// Stand-in for the Android host API (Mono.Android, Android.Text.*): only the members this app calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public interface IEditable : ICharSequence, ISpannable
    {
        IEditable Append(string text);
        void Clear();
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
    }

    /// <summary>Keeps at most a number of characters.</summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; private set; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String(string.Empty);
            if (keep >= end - start) return null;
            // The cut is made at exactly Max characters, unlike Android, which moves it back by
            // one when it would split a surrogate pair.
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }

    /// <summary>Text with spans (the spans are kept, clickable ones can be clicked).</summary>
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        private readonly string mText;
        private readonly List<Span> mSpans = new List<Span>();

        internal sealed class Span
        {
            public Java.Lang.Object What;
            public int Start;
            public int End;
        }

        public SpannableString(string source)
        {
            mText = source ?? string.Empty;
        }

        public SpannableString(ICharSequence source)
        {
            mText = source == null ? string.Empty : source.ToString();
            // Spans are copied only from a SpannableString, whereas Android copies them from any
            // ISpanned source.
            var spannable = source as SpannableString;
            if (spannable != null) mSpans.AddRange(spannable.mSpans);
        }

        public static SpannableString ValueOf(ICharSequence source)
        {
            return source as SpannableString ?? new SpannableString(source);
        }

        internal IEnumerable<Span> Spans { get { return mSpans; } }

        /// <summary>
        /// Flags are ignored, and setting a span that is already attached adds it a second time,
        /// unlike Android, which moves the existing span to the new range.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            mSpans.Add(new Span { What = what, Start = start, End = end });
        }

        public void RemoveSpan(Java.Lang.Object what)
        {
            mSpans.RemoveAll(s => s.What == what);
        }

        public char CharAt(int index) { return mText[index]; }
        public int Length() { return mText.Length; }
        public override string ToString() { return mText; }
        public IEnumerator<char> GetEnumerator() { return mText.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mText.GetEnumerator(); }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; private set; }
    }

    public class TextPaint : Android.Graphics.Paint
    {
        public TextPaint()
        {
        }
    }

    public class TextUtils : Java.Lang.Object
    {
        public static bool IsEmpty(string str) { return string.IsNullOrEmpty(str); }

        public sealed class TruncateAt : Java.Lang.Object
        {
            private readonly string mName;
            private TruncateAt(string name) { mName = name; }
            public static readonly TruncateAt End = new TruncateAt("END");
            public static readonly TruncateAt Start = new TruncateAt("START");
            public static readonly TruncateAt Middle = new TruncateAt("MIDDLE");
            public static readonly TruncateAt Marquee = new TruncateAt("MARQUEE");
            public override string ToString() { return mName; }
        }
    }
}

namespace Android.Text.Format
{
    public class DateFormat : Java.Lang.Object
    {
        /// <summary>Whether the host's culture writes times with 24 hours.</summary>
        public static bool Is24HourFormat(Context context)
        {
            // The context is ignored and only the host culture's short time pattern is checked,
            // while Android first looks at the user's 12/24-hour setting.
            return !System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("t");
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }

    public interface ITransformationMethod : IJavaObject
    {
    }

    /// <summary>Lets the user click the clickable spans of a text.</summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        private static readonly LinkMovementMethod sInstance = new LinkMovementMethod();

        public static IMovementMethod Instance { get { return sInstance; } }
    }

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        private static readonly PasswordTransformationMethod sInstance = new PasswordTransformationMethod();

        public static ITransformationMethod Instance { get { return sInstance; } }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);

        public virtual void UpdateDrawState(TextPaint ds)
        {
        }
    }
}
