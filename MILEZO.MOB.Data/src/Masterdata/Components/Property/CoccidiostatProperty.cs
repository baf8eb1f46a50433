/*
 * Hidden enum property for a component's coccidiostat. The value is stored as a nullable int and
 * chosen from a fixed list of thirteen options with resource-string labels.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class CoccidiostatProperty : BaseTypeEnumObjProperty<Component, Shared.Core.Enums.Coccidiostat>
    {
        public static readonly string METADATA_ID = "coccidiostat";

        #region Properties
        /// <summary>
        /// The value is the enum's int, read from and written to Obj.Coccidiostat without
        /// conversion; null passes through unchanged.
        /// </summary>
        protected override int? InternalValue
        {
            get
            {
                return Obj.Coccidiostat;
            }

            set
            {
                Obj.Coccidiostat = value;
            }
        }
        #endregion

        public CoccidiostatProperty()
        {
            var objInfo = new ComponentObjectInfo();
            // Visible is false here, unlike Category, while Required still comes from the shared
            // ComponentObjectInfo.
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Coccidiostat.Required,
                DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Coccidiostat,
                ValueType = DataType.Enum,
                Visible = false
            };

            // Each key is a member's int value cast from the shared enum, and each value is a
            // resource string; Without is the first entry and Other the last. The dictionary
            // initializer adds entries one at a time, so if two members shared an int value,
            // construction would throw ArgumentException. A stored int that is not a key here has
            // no label in this map.
            this.Enums = new Dictionary<int, string>
            {
                { (int)Shared.Core.Enums.Coccidiostat.Without, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Without },
                { (int)Shared.Core.Enums.Coccidiostat.Clinacox, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Clinacox },
                { (int)Shared.Core.Enums.Coccidiostat.Deccox, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Deccox },
                { (int)Shared.Core.Enums.Coccidiostat.Maxiban, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Maxiban },
                { (int)Shared.Core.Enums.Coccidiostat.Monensin, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Monensin },
                { (int)Shared.Core.Enums.Coccidiostat.MonensinNatrium, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_MonensinNatrium },
                { (int)Shared.Core.Enums.Coccidiostat.Monteban, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Monteban },
                { (int)Shared.Core.Enums.Coccidiostat.Narasin, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Narasin },
                { (int)Shared.Core.Enums.Coccidiostat.NarasinOrNicarbazin, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_NarasinOrNicarbazin },
                { (int)Shared.Core.Enums.Coccidiostat.Nicarbazin, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Nicarbazin },
                { (int)Shared.Core.Enums.Coccidiostat.Robenz, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Robenz },
                { (int)Shared.Core.Enums.Coccidiostat.Saccox, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Saccox },
                { (int)Shared.Core.Enums.Coccidiostat.Other, MasterDataPropertyStrings.ComponentPropertyValue_Coccidiostat_Other }
            };
        }

    }
}
