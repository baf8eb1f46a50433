/*
 * Supplies the rows of the new-hardware-issue list and exposes only properties whose metadata
 * marks them visible, so row positions count visible items only. Datas never holds null: a null
 * assignment becomes an empty ModelData, and a changed value refreshes the list.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using System;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    class HardwareIssueNewAdapter : PropertyListAddAdapter
    {
        private ModelData<FarmHardwareIssue> mDatas;
        public ModelData<FarmHardwareIssue> Datas
        {
            get => mDatas;
            set
            {
                if(value == null)
                {
                    value = new ModelData<FarmHardwareIssue>();
                }

                if( mDatas != value )
                {
                    mDatas = value;
                    // Assigning the same instance again does not trigger a refresh.
                    NotifyDataSetChanged();
                }
            }
        }

        public HardwareIssueNewAdapter( ModelData<FarmHardwareIssue> data, HardwareIssueAddController controller, string houseId )
        {
            Datas = data;
        }

        #region Data

        protected override IObjProperty GetItem( int position )
        {
            // The position indexes the visible subset: with properties A (hidden), B and C,
            // position 1 returns C.
            return Datas.Properties.Where( p => p.Metadata.Visible ).ElementAt( position );
        }

        public override int ItemCount
        {
            get
            {
                // Returns the number of visible properties, and 0 only when no data is set.
                if(Datas != null)
                {
                    return Datas.Properties.Count( p => p.Metadata.Visible );
                }

                return 0;
            }
        }

        #endregion Data
    }
}
