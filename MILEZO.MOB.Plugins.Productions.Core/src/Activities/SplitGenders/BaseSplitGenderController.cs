/*
 * Provides the shared base for split-gender activity forms: subclasses supply GetAddData and
 * GetEditData, which return a model with its property list and a minimum date tick. The form state
 * travels as JSON through SaveInstanceState and RestoreInstance, and a restore rebuilds the
 * property list from the model. GetPropertiesWithData takes the manager's list, passes it through
 * the overridable UpdatePropertiesData hook, then locks every field when the user lacks the
 * move-in write permission.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders
{
    /// <summary>
    /// Form state handed to the UI and serialized between sessions; MinDateTick is passed to
    /// UpdatePropertiesData each time the property list is rebuilt.
    /// </summary>
    public class SplitGenderData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
    }

    public abstract class BaseSplitGenderController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly ProductionsErrorHelper mErrorHelper;



        public abstract Task<MilezoEventArgs<SplitGenderData<TData>>> GetAddData(string locationId);

        public abstract Task<MilezoEventArgs<SplitGenderData<TData>>> GetEditData(string splitGenderId);


        public virtual string Title => ProductionsStrings.SplitGender_Title;

        /// <summary>
        /// Evaluated on every SetPropReadOnly call, so a permission change applies the next time
        /// properties are built.
        /// </summary>
        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN);

        protected BaseSplitGenderController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager gritFeedingManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, gritFeedingManager)
        {
            mProductionHelper = productionHelper;
            mErrorHelper = new ProductionsErrorHelper();
        }


        #region API
        public string SaveInstanceState(SplitGenderData<TData> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public SplitGenderData<TData> RestoreInstance(string value)
        {
            SplitGenderData<TData> data = ObjectToJsonExtensions.Deserialize<SplitGenderData<TData>>(value);
            // Overwrites whatever Properties held after deserializing, so the list reflects the
            // current permission and subclass adjustments.
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Returns ids of other properties the caller must refresh; here none are changed, so the
        /// list is always empty.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var result = new List<string>();
            data.SetDirty(propertyMetaId);
            return result;
        }

        /// <summary>
        /// Hook for subclasses to adjust the list, for example with minDateTick; the base returns
        /// it unchanged.
        /// </summary>
        public virtual List<IObjProperty> UpdatePropertiesData(List<IObjProperty> props, TData obj, long minDateTick)
        {
            return props;
        }
        #endregion


        #region Privates
        /// <summary>
        /// Builds the properties from the manager, lets the subclass apply minDateTick in
        /// UpdatePropertiesData, and makes every field read-only without write permission.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData model, long minDateTick)
        {
            return UpdatePropertiesData(mManager.GetPropertyListAndInit(model), model, minDateTick).Select(SetPropReadOnly).ToList();
        }

        IObjProperty SetPropReadOnly(IObjProperty p)
        {
            // OR-ing only adds the flag: a field already read-only stays locked even with
            // permission, and without permission every field becomes read-only.
            p.Metadata.ReadOnly |= (!HasWritePermission);
            return p;
        }
        #endregion
    }
}
