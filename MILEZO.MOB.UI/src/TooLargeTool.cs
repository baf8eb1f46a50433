using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Util;

using MILEZO.MOB.UI.Helper.App;

namespace MILEZO.MOB.UI
{
    /**
     * Helper class to track what's causing a crash when TransactionTooLargeException occurs.
     */

    public sealed class TooLargeTool
    {
        public static void LogBundleBreakdown(
            string tag,
            Bundle bundle)
        {
            Log.WriteLine(LogPriority.Debug, tag, BundleBreakdown(bundle));
        }

        public static void LogBundleBreakdown(
            string tag,
            LogPriority priority,
            Bundle bundle)
        {
            Log.WriteLine(priority, tag, BundleBreakdown(bundle));
        }

        /**
         * Returns a summary with breakdown of the size of each item of a bundle when serialized as a
         * Parcel.
         */
        public static string BundleBreakdown(Bundle bundle)
        {
            // Sizes are reported in KB of 1000 bytes, so 2500 bytes shows as 2.5.
            string summary = string.Format(
                "Bundle contains {1} keys and measures {2} KB when serialized as a Parcel",
                ((object)bundle).ToString(),
                bundle.Size(),
                KB(SizeAsParcel(bundle)));

            foreach (KeyValuePair<string, int> pair in ValueSizes(bundle))
            {
                summary += string.Format("\n* {0} = {1} KB", pair.Key, KB(pair.Value));
            }

            return summary;
        }

        /**
         * Returns a dictionary mapping item keys to the size, in bytes, of the corresponding value
         * when serialized as a Parcel (including the size of the key String).
         */
        public static Dictionary<string, int> ValueSizes(Bundle bundle)
        {
            // Measures each entry by removing keys one at a time from the caller's bundle and
            // recording the drop in parcel size. The copy supplies the keys and refills the bundle
            // afterwards.
            var results = new Dictionary<string, int>(bundle.Size());
            var copy = new Bundle(bundle);

            try
            {
                int previousSize = SizeAsParcel(bundle);
                // Iterates over the copy because the original bundle is modified inside the loop.
                foreach (string key in copy.KeySet())
                {
                    // Remove bundle entry, checking the size delta to determine its footprint.
                    bundle.Remove(key);
                    int currentSize = SizeAsParcel(bundle);
                    // Example: 1200 bytes before and 900 after removing a key gives 300 bytes for
                    // that entry, including its key string.
                    int size = previousSize - currentSize;
                    results[key] = size;

                    previousSize = currentSize;
                }

                return results;
            }
            finally
            {
                // The finally puts every entry back even if measuring throws, so the caller's
                // bundle keeps its contents.
                bundle.PutAll(copy);
            }
        }

        /**
         * Returns the size, in bytes, of a bundle serialized as a Parcel.
         */
        public static int SizeAsParcel(Bundle bundle)
        {
            // Parcels come from a shared pool and must be recycled, which is why this uses a
            // finally block.
            Parcel parcel = Parcel.Obtain();
            try
            {
                // Once upon a time, we did ((Parcelable) bundle).writeToParcel(parcel, 0), but that
                // yields a number far off from the one we get when the bundle is parceled as a field
                // under intent, which is essentially how it is used in practice.
                parcel.WriteBundle(bundle);
                return parcel.DataSize();
            }
            finally
            {
                parcel.Recycle();
            }
        }

        public static int SizeAsParcel(IParcelable parcelable)
        {
            Parcel parcel = Parcel.Obtain();
            try
            {
                parcel.WriteParcelable(parcelable, ParcelableWriteFlags.None);
                return parcel.DataSize();
            }
            finally
            {
                parcel.Recycle();
            }
        }

        /**
         * Helper function to convert bytes into KB.
         */
        static float KB(int bytes)
        {
            return bytes / 1000f;
        }

        /**
         * You probably want to call it when your application is initializing by
         * adding it to your base application class.
         */
        public static void StartLogging(Application application)
        {
            StartLogging(application, LogPriority.Debug, "TooLargeTool");
        }

        /**
         * Register hook to log state
         */
        public static void StartLogging(
            Application application,
            LogPriority priority,
            string tag)
        {
            // Each call registers one more callback, so calling it twice logs every event twice.
            application.RegisterActivityLifecycleCallbacks(
                new ActivitySavedStateLogger(priority, tag, true));
        }
    }
}
