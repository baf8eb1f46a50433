/*
 * Seeds the local database with a demo assessment question set read from JSON files under the demo
 * folder. GenerateMockData reads settings.json for the "layer" type and loads stored question
 * groups with the same production type. Groups with a higher version are deleted, and if a group
 * at the same version already carries the current locale, the method stops. Otherwise same-version
 * groups in other locales are deleted, and the group is rebuilt: SaveQuestionGroup writes the
 * group row, SaveQuestions flattens the categories into ordered questions, and
 * SaveQuestionSelections builds each question's options. Displayed text is looked up as keys in a
 * per-locale strings file, falling back to en-US.json and then to the key itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Data.Helper;
using MOB.Common;
using MOB.Common.DB;
using Newtonsoft.Json;

namespace MILEZO.MOB.Plugins.Assessments.Core.Mock
{
    public class MockAssessmentManager
    {
        private readonly IDatabaseService mDbService;
        private readonly IInputOutputHelper mInputOutputHelper;

        public MockAssessmentManager(IDatabaseService dbService, IInputOutputHelper inputOutputHelper)
        {
            mDbService = dbService;
            mInputOutputHelper = inputOutputHelper;
        }

        public void GenerateMockData()
        {
            // Used as the subfolder name under the demo Assessments folder, both for settings.json
            // and for the i18n strings folder.
            string productType = "layer";
            var mockData = ReadDemoSettings(productType);
            if (mockData != null)
            {
                // The settings language is overwritten with the current locale, so the saved group
                // is tagged with the locale that the early-return check compares against on a
                // later run.
                mockData.Language = LocaleHelper.CurrentLocale;
                string expectedLocale = LocaleHelper.CurrentLocale;
                
                // check if need to load/save/update question group
                List<AssessmentQuestionGroup> questionGroups = null;
                // The read runs in its own readable unit, which is disposed before any writable
                // unit is opened below.
                using (var readableDb = mDbService.CreateReadable())
                {
                    questionGroups = readableDb.Db.Connection.Table<AssessmentQuestionGroup>()
                        .Where((i) => i.ProductionType == mockData.ProductionType)
                        .ToList();
                }

                // With no stored groups for this production type, the version and locale checks
                // are skipped and the group is saved straight away.
                if (questionGroups.Any())
                {
                    // remove deprecated version (higher version number)
                    var filteredList = questionGroups.Where((x) => x.Version > mockData.Version).ToList();
                    // Groups newer than the settings are deleted with their questions and
                    // selections; for example, stored version 3 is removed when settings.json has
                    // version 2.
                    if (filteredList.Count > 0)
                    {
                        using (var writableDb = mDbService.CreateWritable(true))
                        {
                            foreach (AssessmentQuestionGroup questionGroup in filteredList)
                            {
                                RemoveQuestionGroup(writableDb, questionGroup);
                            }
                    
                            writableDb.Commit();
                        }
                    }
                    
                    // filtered list to determine
                    filteredList = questionGroups.Where((x) => x.Version == mockData.Version).ToList();
                    
                    // if DB locale same as expected locale, don't load
                    if (filteredList.Any((x) => x.Language == expectedLocale))
                    {
                        // A group at the settings version already exists in the current locale, so
                        // nothing is reloaded or written.
                        return;
                    }
                    
                    // remove data w/ locale that doesn't match
                    if (filteredList.Any((x) => x.Language != expectedLocale))
                    {
                        // Groups at the same version but in another locale, for example en-US when
                        // the current locale is de-DE, are deleted so that only the current
                        // locale's copy remains after the save.
                        var removeList = filteredList.Where((x) => x.Language != expectedLocale).ToList();
                        if (removeList.Count > 0)
                        {
                            using (var writableDb = mDbService.CreateWritable(true))
                            {
                                foreach (AssessmentQuestionGroup questionGroup in removeList)
                                {
                                    RemoveQuestionGroup(writableDb, questionGroup);
                                }
                    
                                writableDb.Commit();
                            }
                        }
                    }
                }
                
                // otherwise save question group
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Reached when no same-version group matched the current locale, or when none
                    // was stored at all.
                    var dataStrings = ReadDemoStrings(productType, LocaleHelper.CurrentLocale);
                    SaveQuestionGroup(writableDb, mockData, dataStrings);
                    writableDb.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the group row by Id, then its questions and selections, both matched by GroupId.
        /// Runs inside the caller's writable unit, and the caller commits.
        /// </summary>
        void RemoveQuestionGroup(DatabaseUnitOfWork writableDb, AssessmentQuestionGroup questionGroup)
        {
            // remove question group
            writableDb.Db.Connection.Delete<AssessmentQuestionGroup>(questionGroup.Id);
                    
            // remove questions
            var questions = writableDb.Db.Connection.Table<AssessmentQuestion>()
                .Where((x) => x.GroupId == questionGroup.Id)
                .ToList();
            writableDb.Db.Connection.DeleteAll(questions);

            // remove selections
            var questionSelections = writableDb.Db.Connection.Table<AssessmentQuestionSelection>()
                .Where((x) => x.GroupId == questionGroup.Id)
                .ToList();
            writableDb.Db.Connection.DeleteAll(questionSelections);
        }

        /// <summary>
        /// InsertOrReplace overwrites a stored group with the same Id instead of adding a second
        /// row. Its questions are then saved under that Id.
        /// </summary>
        void SaveQuestionGroup(DatabaseUnitOfWork writableDb, MockAssessmentData data, Dictionary<string, string> dataStrings)
        {
            var questionGroup = new AssessmentQuestionGroup()
            {
                Id = data.Id,
                Name = data.Name,
                ProductionType = data.ProductionType,
                Version = data.Version,
                Language = data.Language,
            };

            // save group data
            writableDb.Db.Connection.InsertOrReplace(questionGroup);
            
            SaveQuestions(writableDb, questionGroup, data, dataStrings);
        }

        /// <summary>
        /// Order is one running counter across all categories and is not reset per category, so
        /// categories of 3 and 2 questions give orders 0 to 4. Each question stores its translated
        /// category name in Category.
        /// </summary>
        void SaveQuestions(DatabaseUnitOfWork writableDb, AssessmentQuestionGroup questionGroup, MockAssessmentData data, Dictionary<string, string> dataStrings)
        {
            var questions = new List<AssessmentQuestion>();
            var questionSelections = new List<AssessmentQuestionSelection>();
            
            // retrieve questions and question selections
            int order = 0;
            foreach (var groupData in data.Categories)
            {
                foreach (var questionData in groupData.Questions)
                {
                    var question = new AssessmentQuestion()
                    {
                        Id = questionData.Id,
                        Title = GetDataString(questionData.Title, dataStrings),
                        Description = GetDataString(questionData.Description, dataStrings),
                        Category = GetDataString(groupData.Name, dataStrings),
                        Order = order,
                        GroupId = questionGroup.Id,
                        Option = questionData.Option,
                    };
                    questions.Add(question);
                    
                    // Selections are only collected here and written after all questions, in a
                    // second SaveItems call.
                    questionSelections.AddRange(SaveQuestionSelections(question, questionData, dataStrings));

                    order++;
                }
            }

            // save questions and question selection
            writableDb.Db.Connection.SaveItems(questions, true);
            writableDb.Db.Connection.SaveItems(questionSelections, true);
        }

        /// <summary>
        /// Only builds the selection rows; SaveQuestions stores them. Each row copies the
        /// question's Id and GroupId, so RemoveQuestionGroup can later find it by GroupId.
        /// </summary>
        List<AssessmentQuestionSelection> SaveQuestionSelections(AssessmentQuestion question, MockAssessmentQuestion questionData, Dictionary<string, string> dataStrings)
        {
            var questionSelections = new List<AssessmentQuestionSelection>();
            foreach (var selectionData in questionData.Selection)
            {
                var selection = new AssessmentQuestionSelection()
                {
                    Id = selectionData.Id,
                    QuestionId = question.Id,
                    Description = GetDataString(selectionData.Description, dataStrings),
                    LongDescription = GetDataString(selectionData.LongDescription, dataStrings),
                    Value = selectionData.Value,
                    GroupId = question.GroupId,
                };

                // At most two images are kept: with three image entries, Image1 and Image2 get the
                // first two and the third is dropped; with one entry, Image2 stays unset.
                if (selectionData.Images.Count > 0)
                {
                    selection.Image1 = selectionData.Images[0];
                    if (selectionData.Images.Count > 1)
                    {
                        selection.Image2 = selectionData.Images[1];
                    }
                }
                
                questionSelections.Add(selection);
            }
            
            return questionSelections;
        }

        /// <summary>
        /// For the "layer" type, the path is DemoParentFolder/Assessments/layer/settings.json.
        /// </summary>
        MockAssessmentData ReadDemoSettings(string type)
        {
            string configFile = Path.Combine(mInputOutputHelper.DemoParentFolder, AssessmentDataJson.DATA_FOLDER, type, "settings.json");
            return JsonConvert.DeserializeObject<MockAssessmentData>(
                mInputOutputHelper.ReadJson(configFile));
        }
        
        Dictionary<string, string> ReadDemoStrings(string type, string locale)
        {
            // get the right file
            string i18nPath = Path.Combine(mInputOutputHelper.DemoParentFolder, AssessmentDataJson.DATA_FOLDER, type, "i18n");
            // For locale fr-FR the file is i18n/fr-FR.json; if that file does not exist,
            // i18n/en-US.json is read instead.
            string configFile = Path.Combine(i18nPath, string.Format("{0}.json", locale));
            
            if (!mInputOutputHelper.FileExist(configFile))
            {
                configFile = Path.Combine(i18nPath, "en-US.json");
            }

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(
                mInputOutputHelper.ReadJson(configFile));
        }

        /// <summary>
        /// A key missing from the strings is returned as is, so text without a translation shows
        /// exactly as written in the settings JSON.
        /// </summary>
        string GetDataString(string key, Dictionary<string, string> dataStrings)
        {
            if (dataStrings.ContainsKey(key))
            {
                return dataStrings[key];
            }

            return key;
        }
    }

    /// <summary>
    /// A category in settings.json. Its Name is a string key translated onto each of its questions.
    /// </summary>
    public class MockAssessmentCategory 
    {
        public string Name { get; set; }
        public List<MockAssessmentQuestion> Questions { get; set; }
    }
    
    public class MockAssessmentQuestion 
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Copied unchanged onto the stored question.
        /// </summary>
        public int? Option { get; set; }
        public List<MockAssessmentSelection> Selection { get; set; }
    }
    
    
    public class MockAssessmentSelection 
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        
        /// <summary>
        /// Copied unchanged onto the stored selection.
        /// </summary>
        public int Value { get; set; }
        public List<string> Images { get; set; }
    }
}
