/*
 * Loads and saves the egg classification UI setting for the selected farm, and builds the list of
 * editable properties shown for it. GetData reads the stored setting through UiSettingManager
 * inside a readable database scope, copies it into a screen model and attaches properties from
 * GetPropertiesWithData. SetData validates that model, then creates or updates the stored setting
 * inside one writable scope. SaveInstanceState and RestoreInstanceState turn screen data into a
 * string and back, and the properties are rebuilt on restore. Database work runs inside
 * PerformTask, which wraps the result or error in MilezoEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications;
using MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.EggClassifications
{
    /// <summary>
    /// サイドバーから操作する、Activity、View のメソッドを処理するクラスです。
    /// 本クラスにはAndroidに依存するクラスを記載しないでください。
    /// </summary>
    public class EggClassificationSettingController : CoreController
    {
        /// <summary>
        /// Opens the readable and writable database scopes that GetData and SetData create on each
        /// call.
        /// </summary>
        private readonly IDatabaseService mDbService;

        /// <summary>
        /// Reads, creates and updates the stored egg classification setting; every call to it
        /// receives a scope opened by this class.
        /// </summary>
        private readonly UiSettingManager mUiSettingManager;

        public string Title
        {
            get { return MainStrings.EggClassificationSetting_Title; }
        }

        public bool HasWritePermission
        {
            // Write access follows the farm create/delete permission, not a permission specific to
            // this setting.
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM); }
        }

        /// <summary>
        /// Only the provider's medium priority scheduler is passed to the base controller; the
        /// provider itself is not kept.
        /// </summary>
        public EggClassificationSettingController(ITaskSchedulerProvider schedulerProvider,
                                                  IDatabaseService dbService,
                                                  UiSettingManager uiSettingManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mUiSettingManager = uiSettingManager;
        }

        #region Methods

        public Task<MilezoEventArgs<ModelData<EggClassificationSettingData>>> GetData()
        {
            return PerformTask<MilezoEventArgs<ModelData<EggClassificationSettingData>>>(
                nameof(EggClassificationSettingController) + "." + nameof(GetData),
                ct =>
                {
                    // The reader is disposed when the lambda returns, so all database reads happen
                    // before the result is packaged.
                    using (var reader = mDbService.CreateReadable())
                    {
                        var uiSettingData = mUiSettingManager.GetEggClassificationSettingData(reader);

                        // AssignValue copies the stored setting into a fresh screen model, so the
                        // stored object is not handed to the screen directly.
                        var model = new EggClassificationSettingData();
                        model.AssignValue(uiSettingData);

                        var data = new ModelData<EggClassificationSettingData>
                        {
                            Model = model,
                            Properties = GetPropertiesWithData(model)
                        };

                        return PackageTaskResult(data);
                    }
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<EggClassificationSettingData> data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>(nameof(EggClassificationSettingController) + "." + nameof(SetData),
                ct =>
                {
                    // Validation runs before any database scope is opened; a non-null result is
                    // returned as a packaged error and nothing is written.
                    var validateResult = data.Validate();
                    if (validateResult != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(validateResult);
                    }

                    using (var writer = mDbService.CreateWritable(true))
                    {
                        // IsAddNew on the screen model chooses the path: true creates a new
                        // setting for the selected farm, false updates the existing one by its Id.
                        var uiSetting = data.Model.ToUiSettingModel();
                        if (data.Model.IsAddNew)
                        {
                            // 新規作成
                            var changeInfo = mUiSettingManager.CreateBySelectedFarm(writer, uiSetting);
                            // Commit is called only after the create call has returned.
                            writer.Commit();
                            return PackageTaskResult(changeInfo);
                        }
                        // 更新
                        var properties = mUiSettingManager.GetPropertyListAndInit(uiSetting);
                        // The update passes the setting's Id and a property list built from the
                        // new values, not the whole model as in the create path.
                        var changeInfo2 = mUiSettingManager.UpdateBySelectedFarm(writer, uiSetting.Id, properties);
                        writer.Commit();
                        return PackageTaskResult(changeInfo2);
                    }
                });
        }

        /// <summary>
        /// 画面保存時に使用する文字列に、指定したデータオブジェクトを変換します
        /// </summary>
        /// <param name="data">変換する、モデルデータを指定します</param>
        /// <returns>モデルデータから変換された文字列を返します</returns>
        public string SaveInstanceState(EggClassificationSettingData data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// 指定した文字列データを画面データモデルに変換します
        /// </summary>
        /// <param name="value">変換する文字列データを指定します</param>
        /// <returns>変換された画面データモデルを返します</returns>
        public ModelData<EggClassificationSettingData> RestoreInstanceState(string value)
        {
            var obj = value.Deserialize<ModelData<EggClassificationSettingData>>();
            // Properties are rebuilt and bound to the restored Model, so the editors act on the
            // deserialized instance.
            obj.Properties = GetPropertiesWithData(obj.Model);
            return obj;
        }

        public List<IObjProperty> GetPropertiesWithData(EggClassificationSettingData obj)
        {
            // New property objects are created on each call, so each model gets its own list;
            // header entries sit between the classification entries and this order is kept in the
            // result.
            var list = new List<BaseObjProperty<EggClassificationSettingData>>();
            list.Add(new ClassAXXLProperty());
            list.Add(new ClassAXLProperty());
            list.Add(new ClassALProperty());
            list.Add(new ClassAMProperty());
            list.Add(new ClassASProperty());
            list.Add(new ClassAXSProperty());
            list.Add(new ClassBCrackedProperty());
            list.Add(new DirtEggHeaderProperty());
            list.Add(new ClassBBloodProperty());
            list.Add(new ClassBFecesProperty());
            list.Add(new EggShellHeaderProperty());
            list.Add(new ClassBStabilityProperty());
            list.Add(new ClassBPolarCapChangedProperty());
            list.Add(new ClassBDepositProperty());
            list.Add(new EggShapeHeaderProperty());
            list.Add(new ClassBRoundProperty());
            list.Add(new ClassBUndulatedProperty());
            list.Add(new EggLocationHeaderProperty());
            list.Add(new ClassBFloorProperty());
            list.Add(new ClassBSystemProperty());
            
            foreach (var item in list)
            {
                // Obj is assigned before Initialize, so each property initializes against the
                // model it is bound to.
                item.Obj = obj;
                item.Initialize();
            }

            // Cast keeps the same objects in the same order and exposes them as IObjProperty.
            return list.Cast<IObjProperty>().ToList();
        }

        #endregion
    }
}
