/*
 * Creates plugin objects from registered types and keeps them by name. Types are added with
 * Configure. Initialize builds every instance before it calls OnCreated on any, so all plugins
 * exist when the first is notified. Dispose calls OnDestroyed and drops the dictionary.
 */
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MILEZO.MOB.Common.Plugins
{
    public class PluginHost : IDisposable
    {
        private List<Type> mPluginTypes;
        private IDictionary<string, IPlugin> mPlugins;

        public IDictionary<string, IPlugin> Plugins => mPlugins;

        public PluginHost()
        {
            mPlugins = new Dictionary<string, IPlugin>();
            mPluginTypes = new List<Type>();
        }

        public void Configure(Type pluginClass)
        {
            D.Assert(pluginClass.GetTypeInfo().ImplementedInterfaces.Contains(typeof(IPlugin)), "Must implement IPlugin interface");
            // Duplicates are not filtered: a type added twice is built twice, and the second
            // instance replaces the first under the same name.
            mPluginTypes.Add(pluginClass);
        }

        public void Initialize()
        {
            foreach (Type type in mPluginTypes)
            {
                try
                {
                    // Needs a public parameterless constructor. A type that fails to build is
                    // logged and skipped, and the rest still load.
                    var plugin = (IPlugin)Activator.CreateInstance(type);
                    mPlugins[plugin.Name] = plugin;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    D.LogW("Relection type load exception - " + ex);
                }
                catch (Exception ex)
                {
                    D.Assert(false, "Debug assertion");
                    D.LogW("Exception when binding - " + ex);
                }
            }

            foreach (var item in Plugins)
            {
                item.Value.OnCreated(this);
            }
        }

        public void Uninitialize()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            foreach (var item in Plugins)
            {
                item.Value.OnDestroyed(this);
            }

            mPlugins.Clear();
            // After this, Plugins returns null, so a disposed host can't be initialized or queried
            // again.
            mPlugins = null;
        }

        /// <summary>
        /// Provide supported plugins
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IPlugin> GetSupportedPlugins()
        {
            // Returns a new dictionary holding only plugins whose SupportedState is Shown; editing
            // it does not change the host's set.
            return Plugins.Where(i => i.Value.SupportedState == PluginState.Shown).ToDictionary(d => d.Key, d => d.Value);
        }
    }
}
