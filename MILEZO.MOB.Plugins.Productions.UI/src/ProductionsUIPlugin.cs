/*
 * Exposes the production-tracking screens to the app's UI plugin system by pairing with a
 * ProductionsPlugin core object. OnCreated builds that core and hands it the host, this plugin and
 * the shared container. GetEntries resolves every entry from the container on its first call and
 * caches the list. Menu entries and locale changes go straight to the core, so OnCreated must run
 * before either of those calls.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.Plugins.Productions.UI.Entries;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.UI.Entries.DuckBroiler;
using MILEZO.MOB.Plugins.Productions.UI.Entries.TurkeyBroiler;
using MILEZO.MOB.Plugins.Productions.UI.Entries.ChickenBroiler;
using MILEZO.MOB.Plugins.Productions.UI.Entries.LayerCommercial;

namespace MILEZO.MOB.Plugins.Productions.UI
{
    public class ProductionsUIPlugin : BaseUIPlugin
    {
        public override string Name
        {
            get { return "ProductionsCore"; }
        }

        /// <summary>
        /// Null until OnCreated assigns it, so GetMenuEntries and UpdateLocale throw a
        /// NullReferenceException if called earlier.
        /// </summary>
        ProductionsPlugin mCore;
        /// <summary>
        /// Null until the first GetEntries call, after which the same list instance is returned on
        /// every call.
        /// </summary>
        List<IPluginEntry> mEntries;

        public override void OnCreated(PluginHost host)
        {
            // Base setup with the host runs before the core is created.
            base.OnCreated(host);

            mCore = new ProductionsPlugin();
            // The core receives this UI plugin and the same container that GetEntries later
            // resolves entries from.
            mCore.Create(host, this, AppState.Instance.Container);

        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // Entries are resolved only once, so the container must already hold registrations for
            // all of them by the first call.
            if (mEntries == null)
            {
                mEntries = new System.Collections.Generic.List<IPluginEntry>();

                // The list keeps the order of the Add calls, 29 entries in all: a general
                // productions entry, then 10 turkey broiler, 6 chicken broiler, 7 duck broiler and
                // 5 commercial layer entries.
                mEntries.Add(AppState.Instance.Container.GetInstance<ProductionsEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerMoveInEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerMoveOutEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerGritFeedingEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerLitterQualityEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerSplitGenderEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerMoveEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerVaccinationEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerTreatmentEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerCampylobacterEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<TurkeyBroilerHouseEmptyEntry>());



                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerMoveInEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerCampylobacterEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerHouseEmptyEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerTreatmentEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerVaccinationEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<ChickenBroilerMoveOutEntry>());



                //duck broiler
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerMoveInEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerMoveOutEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerMoveEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerHouseEmptyEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerTreatmentEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerVaccinationEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<DuckBroilerLitterQualityEntry>());


                mEntries.Add(AppState.Instance.Container.GetInstance<LayerCommercialMoveInEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<LayerCommercialHouseEmptyEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<LayerCommercialTreatmentEntry>());
                mEntries.Add(AppState.Instance.Container.GetInstance<LayerCommercialVaccinationEntry>());

                mEntries.Add(AppState.Instance.Container.GetInstance<LayerCommercialMoveOutEntry>());
                



            }

            return mEntries;
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // The menu comes from the core, not from the cached entry list.
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(CultureInfo cultureInfo)
        {
            // Only the core is told about the new culture; the cached entries are not touched
            // here.
            mCore.UpdateLocale(cultureInfo);
        }

        
    }
}
