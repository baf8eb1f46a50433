/*
 * Column metadata for a client exception report. All four getters pass the flag true, and their
 * names match the four properties of ClientExceptionRequestDto.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Email
{
    #region Based Metadata Class

    public class ClientExceptionObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata ClientId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata ClientInfo { get { return new StringPropMetadata(true, 200); } }

        public virtual StringPropMetadata Culture { get { return new StringPropMetadata(true, 5); } }

        /// <summary>
        /// 10000 is the largest number any string column in this document passes.
        /// </summary>
        public virtual StringPropMetadata Description { get { return new StringPropMetadata(true, 10000); } }

        #endregion

    }
    #endregion
}
