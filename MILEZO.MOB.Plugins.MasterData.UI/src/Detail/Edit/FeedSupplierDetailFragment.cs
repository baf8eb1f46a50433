/*
 * Edit screen for a single feed supplier entry that hands property events to whichever feed
 * supplier controller matches the resource id, then refreshes the affected rows. After a property
 * changes, the controller gets the property id and the current Data and returns the ids of the
 * properties that depend on it, and only those rows are notified. When the enable-feed-order
 * property reports a dirty change, the controller gets the whole property list, the view states
 * are recomputed and every row is rebound.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Plugins.MasterData.Core.FeedSuppliers;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    public class FeedSupplierDetailFragment : MasterDataDetailFragment
    {
        #region Fragment methods
        /// <summary>
        /// Puts resourceId, id and isFirstLoad into the arguments Bundle, which Android keeps when
        /// it recreates the fragment; isFirstLoad is always true for an instance made here.
        /// </summary>
        public static FeedSupplierDetailFragment NewInstance(string resourceId, string id)
        {
            FeedSupplierDetailFragment fragment = new FeedSupplierDetailFragment();

            Bundle args = new Bundle();
            args.PutString("resourceId", resourceId);
            args.PutString("id", id);
            args.PutBoolean("isFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }
        #endregion Fragment methods

        #region Handle events methods
        /// <summary>
        /// Only forwards to the base class, so a row click behaves exactly as in
        /// MasterDataDetailFragment.
        /// </summary>
        protected override void HandleOnRowClicked(int position, ViewType type, IObjProperty property)
        {
            base.HandleOnRowClicked(position, type, property);
        }
        /// <summary>
        /// The base handler runs first, and only then does the controller compute the dependent ids
        /// from the changed property's metadata id and the current Data.
        /// </summary>
        protected override void HandleAfterPropertyChanged(IObjProperty property)
        {
            base.HandleAfterPropertyChanged(property);
            // This empty list is always replaced: either by the controller's result or, through
            // the null-conditional call, by null.
            var dependentIds = new List<string>();
            // Both the plain and the connected feed supplier lists use this screen, so the
            // resource id decides which controller type to cast to.
            if (mResourceId == "masterdata/feedsuppliers")
            {
                var controller = this.mController as FeedSupplierController;
                dependentIds = controller?.HandleOnPropertyChanged(property.Metadata.Id, Data);
            }
            else
            {
                var controller = this.mController as FeedSupplierConnectedController;
                dependentIds = controller?.HandleOnPropertyChanged(property.Metadata.Id, Data);
            }

            // A failed cast leaves dependentIds as null, and that null is passed on to
            // NotifyPropertyChanged.
            mAdapter.NotifyPropertyChanged(dependentIds);
        }
        /// <summary>
        /// isDirty is not checked, so turning the enable-feed-order property dirty or clean both
        /// trigger HandleEnableOrderChanged.
        /// </summary>
        protected override void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            base.HandlePropertyIsDirty(property, isDirty);
            if (property.Metadata.Id == EnableFeedOrderProperty.METADATA_ID)
            {
                HandleEnableOrderChanged();
            }
        }
        /// <summary>
        /// Uses the same resource id test as HandleAfterPropertyChanged to pick the controller, but
        /// passes Data.Properties rather than a single property id.
        /// </summary>
        private void HandleEnableOrderChanged()
        {
            if (mResourceId == "masterdata/feedsuppliers")
            {
                var controller = this.mController as FeedSupplierController;
                controller?.HandleEnableOrderChanged(Data.Properties);
            }
            else
            {
                var controller = this.mController as FeedSupplierConnectedController;
                controller?.HandleEnableOrderChanged(Data.Properties);
            }
            // Changing the order setting can switch which fields are editable, so all rows are
            // rebound, not just the dependent ones.
            UpdateViewStates();
            mAdapter.NotifyDataSetChanged();
        }
        #endregion Handle events methods
    }
}
