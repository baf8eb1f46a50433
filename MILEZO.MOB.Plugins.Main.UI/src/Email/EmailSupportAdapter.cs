/*
 * Adapts a ModelData of email fields into a property list that exposes only the properties whose
 * metadata marks them visible. The item count and the item lookup apply the same visibility
 * filter, so each adapter position maps to a visible property.
 */
using MILEZO.MOB.Data.Email;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System.Linq;

namespace MILEZO.MOB.Plugins.Main.UI.Email
{
    internal class EmailSupportAdapter : PropertyListAddAdapter
    {
        #region Variables

        ModelData<EmailData> mDatas;

        #endregion

        #region Properties

        public ModelData<EmailData> Datas
        {
            get
            {
                return mDatas;
            }

            // Assigning null stores a new empty ModelData instead, so Datas is not null after
            // construction. The list is refreshed only when the new instance differs from the
            // current one.
            set
            {
                if (value == null)
                {
                    value = new ModelData<EmailData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailSupportAdapter" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public EmailSupportAdapter(ModelData<EmailData> data)
        {
            Datas = data;
        }

        #endregion

        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible properties only: with A visible, B hidden and C visible,
            // position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                return 0;
            }
        }
    }
}
