/*
 * Version 1 pest control metadata in which only PesticideId changes, from the base class's true to
 * false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class LocationPestControlObjectInfoV1 : LocationPestControlObjectInfo
    {
        #region Columns

        public override ObjectPropMetadata PesticideId { get { return new ObjectPropMetadata(false); } }

        #endregion

    }
    #endregion
}
