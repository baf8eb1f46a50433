/*
 * Lists the languages held by the language manager as id and native-name pairs for a selection
 * view, with create, update and delete reported as unavailable. The work runs inside the inherited
 * PerformTask, opens no database unit of work because GetAllData takes none, and the result is
 * wrapped with PackageTaskResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Languages;
using MILEZO.MOB.Data.Languages.Property;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class LanguageSelectionController : CoreController, IObjectSelectionController
    {
        #region Properties, Indexers

        public bool CanCreate => false;

        public bool CanUpdate => false;

        public bool CanDelete => false;

        private readonly LanguageManager mLanguageManager;

        #endregion

        #region Constructor

        public LanguageSelectionController(ITaskSchedulerProvider schedulerProvider, LanguageManager languageManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mLanguageManager = languageManager;
        }

        #endregion

        #region Methods

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask(nameof(LanguageSelectionController) + "." + nameof(GetObjSelectionRefObjData),
            ct => {
                List<ObjectSelectionRefObjData> refObjData = new List<ObjectSelectionRefObjData>();

                // One property instance is reused for every language. Each pass first sets Obj,
                // then calls Initialize, and only then reads Value, so the name is taken after the
                // property is pointed at the current language.
                NativeNameProperty nativeNameProperty = new NativeNameProperty();
                foreach (Language lang in mLanguageManager.GetAllData())
                {
                    nativeNameProperty.Obj = lang;
                    nativeNameProperty.Initialize();
                    refObjData.Add(new ObjectSelectionRefObjData(lang.Id, nativeNameProperty.Value));
                }

                return PackageTaskResult(refObjData);
            });
        }

        /// <summary>
        /// Forwards the interface's cancel call to the inherited CancelAllRequests.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
