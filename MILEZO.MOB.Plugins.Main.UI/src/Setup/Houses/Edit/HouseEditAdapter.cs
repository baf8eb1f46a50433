/*
 * Feeds the property list for editing a Location. It shows only properties marked Visible. Each
 * dirty report from a row is also recorded on the model by property id. Every row gets one fixed
 * view type when the user lacks write permission on locations; otherwise the base adapter picks
 * the view type.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System;
using System.Linq;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit
{
    internal class HouseEditAdapter : PropertyListEditAdapter
    {
        private ModelData<Location> mDatas;

        public ModelData<Location> Datas
        {
            get { return mDatas; }
            set
            {
                // Null is turned into an empty model, so GetItem and SetPropertyDirty always have
                // a model to work on.
                if (value == null)
                {
                    value = new ModelData<Location>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public HouseEditAdapter(ModelData<Location> datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The position indexes visible properties only, matching the count that ItemCount
            // reports.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }

                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The property id is marked on the model whatever isDirty is. After that, the base
            // adapter handles its own state and raises its events.
            this.Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Permission is checked for each row. Without WRITE_LOCATION, every row gets view type
            // 12 instead of the base choice.
            if (!MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION))
            {
                return 12;
            }

            return base.GetItemViewType(position, property);
        }
    }
}
