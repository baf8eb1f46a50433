/*
 * Adapts the assessment core plugin to the UI plugin host: OnCreated builds the core, and later
 * menu and locale calls are forwarded to it, so those calls need OnCreated to have run first.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Assessments.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using System.Collections.Generic;
using MILEZO.MOB.Plugins.Assessments.UI.Entries;
using System.Globalization;

namespace MILEZO.MOB.Plugins.Assessments.UI
{
    public class AssessmentUIPlugin : BaseUIPlugin
    {
        AssessmentPlugin mCore;

        List<IPluginEntry> mEntries;
        public override string Name
        {
            get { return "AssessmentCore"; }
        }

        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);
            mCore = new AssessmentPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock makes concurrent first calls build the entry list only once, and every
            // later call returns that same list instance.
            lock (this)
            {
                if(mEntries == null)
                {
                    mEntries = new List<IPluginEntry>();
                    mEntries.Add(new AssessmentsEntry());
                }
            }
            return mEntries;
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // This throws a NullReferenceException if OnCreated has not yet created the core.
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(CultureInfo cultureInfo)
        {
            mCore.UpdateLocale(cultureInfo);
        }
    }
}
