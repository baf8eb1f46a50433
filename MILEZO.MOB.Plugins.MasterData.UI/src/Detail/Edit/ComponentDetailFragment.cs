/*
 * Shows a component's master data as an editable list and refreshes dependent fields when certain
 * properties change. SetAdapterData builds a ComponentDetailAdapter over Data, gives it the
 * fragment's view states and attaches it to the RecyclerView. When the category or feed supplier
 * property becomes dirty, the ComponentController recomputes the properties, the view states are
 * rebuilt and the adapter redraws its rows.
 */
using Android.OS;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.Components.Property;
using MILEZO.MOB.Data.Property;

using MILEZO.MOB.Plugins.MasterData.Core.Components;

using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    public class ComponentDetailFragment : MasterDataDetailFragment
    {
        #region Fragment methods
        /// <summary>
        /// Packs the resource id, the item id and isFirstLoad=true into the arguments bundle so
        /// they survive fragment recreation.
        /// </summary>
        public static ComponentDetailFragment NewInstance(string resourceId, string id)
        {
            ComponentDetailFragment fragment = new ComponentDetailFragment();

            Bundle args = new Bundle();
            args.PutString("resourceId", resourceId);
            args.PutString("id", id);
            args.PutBoolean("isFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }
        #endregion Fragment methods

        #region Helper methods
        /// <summary>
        /// View states are assigned before SetAdapter so the first bind of the rows already sees
        /// them.
        /// </summary>
        public override void SetAdapterData()
        {
            mAdapter = new ComponentDetailAdapter(this.Data);
            Adapter = mAdapter;

            //  Apply View state to adapter
            ((ComponentDetailAdapter)mAdapter).ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
        }
        #endregion Helper methods

        #region Events handler methods
        /// <summary>
        /// Base dirty handling runs first; only category and feed supplier changes go on to the
        /// dependent refresh.
        /// </summary>
        protected override void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            base.HandlePropertyIsDirty(property, isDirty);
            if (property.Metadata.Id == CategoryProperty.METADATA_ID)
            {
                HandleCategoryChanged();
            }
            else if (property.Metadata.Id == FeedSupplierIdProperty.METADATA_ID)
            {
                HandleFeedSupplierChanged();
            }
        }
        private void HandleCategoryChanged()
        {
            (this.mController as ComponentController)?.HandleCategoryChanged(Data.Properties);
            // The controller runs first so the rebuilt view states reflect the updated properties;
            // if mController isn't a ComponentController, that call is skipped but the refresh
            // still happens.
            UpdateViewStates();
            mAdapter.NotifyDataSetChanged();
        }
        private void HandleFeedSupplierChanged()
        {
            (this.mController as ComponentController)?.HandleFeedSupplierChanged(Data.Properties);
            UpdateViewStates();
            mAdapter.NotifyDataSetChanged();
        }
        #endregion
    }
}
