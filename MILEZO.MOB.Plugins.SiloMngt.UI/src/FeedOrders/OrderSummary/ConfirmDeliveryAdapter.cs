/*
 * Feeds a list with the visible properties of a ConfirmDeliveryObjectData, hiding every property
 * whose metadata marks it as not visible.
 */
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    class ConfirmDeliveryAdapter : PropertyListAddAdapter
    {
        private ConfirmDeliveryObjectData mDatas;
        public ConfirmDeliveryObjectData Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // A null assignment becomes an empty object, so GetItem and ItemCount have a
                // non-null Datas to read.
                if (value == null)
                {
                    value = new ConfirmDeliveryObjectData();
                }
                // This is a reference comparison, so assigning the same instance again does not
                // refresh the list.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public ConfirmDeliveryAdapter(ConfirmDeliveryObjectData data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible items only: with properties A, B (hidden), C, position 1
            // returns C. Each call filters the whole list again.
            return Datas.PropertyList.Where((p) => { return p.Metadata.Visible; }).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                return Datas?.PropertyList.Count(p => p.Metadata.Visible) ?? 0;
            }
        }
    }
}
