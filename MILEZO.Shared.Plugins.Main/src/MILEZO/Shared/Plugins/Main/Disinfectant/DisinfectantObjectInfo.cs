/*
 * Column metadata for a disinfectant, laid out like the cleaning substance one: FarmId and Name
 * take the flag true, and Description takes false with 250.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Disinfectant
{
    #region Based Metadata Class

    public class DisinfectantObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual StringPropMetadata Description { get { return new StringPropMetadata(false, 250); } }

        #endregion

    }
    #endregion
}
