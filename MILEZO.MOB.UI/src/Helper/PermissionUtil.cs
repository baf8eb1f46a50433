using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using System.Linq;

namespace MILEZO.MOB.UI.Helper
{
    /// <summary>
    ///     A utility class for Android permission handling.
    /// </summary>
    public abstract class PermissionUtil
    {
        /// <summary>
        /// Given an array of granted result values, return whether the result is number zero
        /// </summary>
        /// <param name="grantResults">Permission result of each permission</param>
        /// <returns></returns>
        /// <remarks>
        /// This method implements the same logic as
        /// http://developer.android.com/guide/topics/security/permissions.html#normal-dangerous
        /// for all number number defined in <see cref="Permission" />.
        /// </remarks>
        public static bool VerifyPermissions(Permission[] grantResults)
        {
            // At least one result must be checked.
            if (grantResults.Length < 1)
                return false;

            // Verify that each required permission has been granted, otherwise return false.
            foreach (var result in grantResults)
            {
                // One denial fails the whole set. An empty array also returns false.
                if (result != Permission.Granted)
                    return false;
            }
            return true;
        }

        /// <summary>
        ///     Check whether all the given permissions are granted.
        /// </summary>
        /// <param name="context">context to check</param>
        /// <param name="permissions">permissions to be checked</param>
        /// <param name="granted">Output : the result after every checking</param>
        /// <returns>True if every permission is granted, or false.</returns>
        public static bool IsAllPermissionGranted(Context context, string[] permissions, out bool[] granted)
        {
            // An empty permissions array returns true with an empty granted array, unlike
            // VerifyPermissions.
            var result = true;


            //out param        
            granted = new bool[permissions.Length];

            // Below API 23, permissions are granted at install time, so every entry is reported as
            // granted without a check.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                //return all grant when API level < 23
                granted = Enumerable.Repeat(true, permissions.Length).ToArray();
                result = true;
            }
            else
            {
                for (var i = 0; i < permissions.Length; i++)
                {
                    var permission = permissions[i];

                    // Every permission is checked, even after a denial, so granted describes each
                    // one. For example, {granted, denied} returns false with [true, false].
                    granted[i] = (ContextCompat.CheckSelfPermission(context, permission) == Permission.Granted);
                    result &= granted[i];
                }
            }
            return result;
        }
    }
}
