/*
 * Plugin entry that opens HouseListActivity. It has no menu view of its own and implements
 * IPluginEntry directly.
 */
using System;

using Android.Content;
using Android.OS;

using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;

using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
	public class HouseSetupEntry : IPluginEntry
	{
		/* PROPERTIES */
		public bool IsPluginEntry
		{
			get
			{
				return false;
			}
		}

		public PluginEntryType Type
		{
			get { return PluginEntryType.HouseSetup; }
		}

		/* Handler when menu is invoked */
		/// <returns>The menu async.</returns>
		/// <param name="context">Context.</param>
		/// <param name="bundle">Bundle.</param>
		public System.Threading.Tasks.Task InvokeAsync(Context context, Bundle bundle = null)
		{
			try
			{
				var intent = new Intent(context, typeof(HouseListActivity));
				// The activity is started without launch flags, and a failure is logged rather
				// than thrown.
				context.StartActivity(intent);
			}
			catch (Exception ex)
			{
				D.LogW("Activity invocation fail. {0}", ex);
			}

			// All the work is synchronous, so a completed task is returned whether the start
			// succeeded or failed.
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}
