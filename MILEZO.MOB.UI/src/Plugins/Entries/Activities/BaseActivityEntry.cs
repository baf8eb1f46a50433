/*
 * Common base for plugin entries that open an activity screen: Type is fixed to Activity, which
 * FindActivityEntry filters on before matching ResourceId, and subclasses supply InvokeAsync. The
 * constants give shared request codes and Bundle keys, with TYPE_ADD and TYPE_EDIT as 0 and 1.
 */
using System;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Common.Plugins;

namespace MILEZO.MOB.UI.Plugins.Entries.Activities
{
    public abstract class BaseActivityEntry : IPluginEntry
    {
        protected static readonly int REQUEST_CODE_ADD_ACTIVITY = 201;
        protected static readonly int REQUEST_CODE_EDIT_ACTIVITY = 202;

        public static readonly string TYPE = "type";
        public static readonly string RELATED_ID = "relatedid";
        public static readonly string ACTIVITY_ID = "activityid";
        public static readonly string LOCATION_ID = "locationId";
        public static readonly string READONLY = "readonly";
        public static readonly int TYPE_ADD = 0;
        public static readonly int TYPE_EDIT = 1;

        public PluginEntryType Type { get { return PluginEntryType.Activity; } }
        public abstract System.Threading.Tasks.Task InvokeAsync(Context context, Bundle bundle = null);
        public abstract string ResourceId { get; }
    }
}
