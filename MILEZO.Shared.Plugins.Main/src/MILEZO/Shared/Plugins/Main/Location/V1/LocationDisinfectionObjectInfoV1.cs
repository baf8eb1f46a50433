/*
 * Version 1 disinfection metadata that adds CleaningSubstanceId with the flag true and switches
 * DisinfectantId to false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class LocationDisinfectionObjectInfoV1 : LocationDisinfectionObjectInfo
    {
        #region Columns

        /// <summary>
        /// This property is not virtual, so a further subclass can hide it but not override it.
        /// </summary>
        public ObjectPropMetadata CleaningSubstanceId { get { return new ObjectPropMetadata(true); } }

        public override ObjectPropMetadata DisinfectantId { get { return new ObjectPropMetadata(false); } }

        #endregion

    }
    #endregion
}
