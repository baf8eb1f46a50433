/*
 * Reads demo JSON files from per-language folders by choosing the language folder first and then
 * reading through the injected I/O helper. ReadFromFile returns the raw text from a template
 * subfolder. ReadJsonAs reads from the language folder directly, deserializes with Newtonsoft.Json
 * and falls back to the default language folder when the chosen one is missing.
 */
using System.IO;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Data.Language;
using MOB.Common;
using Newtonsoft.Json;

namespace MILEZO.MOB.Core.DataLoader
{
    public class DemoDataManager
    {
        private IInputOutputHelper mInputOutputHelper;
        private PluginHost mPluginHost;

        public DemoDataManager(IInputOutputHelper inputOutputHelper, PluginHost pluginHost)
        {
            mInputOutputHelper = inputOutputHelper;
            mPluginHost = pluginHost;
        }

        public string ReadFromFile(string templateFolder, string fileName, string language = "")
        {
            // An empty language skips UpdateLocale by short-circuit; otherwise the language is
            // kept only if UpdateLocale accepts its mapped culture. The result is
            // P/Demo/templateFolder/lang/fileName, with no folder fallback.
            string lang = ((string.IsNullOrEmpty(language)) || (!LocaleHelper.UpdateLocale(mPluginHost, Languages.GetMappingCulture(language), true))) ? DemoDataJson.DEMO_LANGUAGE_FOLDER_DEFAULT : language;
            var overridenFolder = Path.Combine(templateFolder, lang);
            var fullPath = Path.Combine(DemoDataJson.DEMO_DATA_FOLDER, overridenFolder);
            var path = Path.Combine(mInputOutputHelper.DemoParentFolder, fullPath);
            var pathFile = Path.Combine(path, fileName); 
            return mInputOutputHelper.ReadJson(pathFile);
        }

        public T ReadJsonAs<T>(string fileName, string language = "")
        {
            string lang = ((string.IsNullOrEmpty(language)) || (!LocaleHelper.UpdateLocale(mPluginHost, Languages.GetMappingCulture(language), true))) ? DemoDataJson.DEMO_LANGUAGE_FOLDER_DEFAULT : language;
            var path = Path.Combine(mInputOutputHelper.DemoParentFolder, DemoDataJson.DEMO_DATA_FOLDER, lang);
            // Tests the caller's language, not lang, before falling back to the default folder.
            if (!Directory.Exists(path) && language != DemoDataJson.DEMO_LANGUAGE_FOLDER_DEFAULT)
            {
                path = Path.Combine(mInputOutputHelper.DemoParentFolder, DemoDataJson.DEMO_DATA_FOLDER, DemoDataJson.DEMO_LANGUAGE_FOLDER_DEFAULT);
            }
            var pathFile = Path.Combine(path, fileName);
            return JsonConvert.DeserializeObject<T>(mInputOutputHelper.ReadJson(pathFile));
        }

    }
}
