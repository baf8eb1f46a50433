/*
 * Holds the editable state of one fill-level entry: the activity, the silo capacity, string-keyed
 * capacity and fill-level maps, the property list, and the dirty ids. Every member except the
 * property list is data-contract serialized. IsNewAmountMoreThanCapacity checks the entered amount
 * against the capacity.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.FillLevels.Property;
using MILEZO.MOB.Data.Silos.Property;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels
{
    [DataContract]
    public class FillLevelData
    {
        [DataMember]
        public SiloFillLevel FillLevelActivity { get; set; }

        [DataMember]
        public decimal? SiloCapacity { get; set; }

        [DataMember]
        public Dictionary<string, decimal?> CapacityList { get; set; }

        [DataMember]
        public Dictionary<string, decimal?> FillLevelList { get; set; }

        /// <summary>
        /// Left out of serialization, so it does not survive a round trip and has to be rebuilt
        /// afterwards.
        /// </summary>
        [IgnoreDataMember]
        public List<IObjProperty> FillLevelProperties { get; set; }

        [DataMember]
        public List<string> DirtyIdList { get; set; }

        /// <summary>
        /// Starts every collection empty and creates a new activity, leaving only SiloCapacity
        /// null.
        /// </summary>
        public FillLevelData()
        {
            FillLevelActivity = new SiloFillLevel();
            FillLevelProperties = new List<IObjProperty>();
            CapacityList = new Dictionary<string, decimal?>();
            FillLevelList = new Dictionary<string, decimal?>();
            DirtyIdList = new List<string>();
        }

        /// <summary>
        /// Returns false when the capacity or the amount is null. Otherwise both are rounded away
        /// from zero to their property's precision and compared strictly. With a precision of 2 for
        /// both, capacity 10.004 becomes 10.00 and amount 10.005 becomes 10.01, which returns true;
        /// equal rounded values return false.
        /// </summary>
        public bool IsNewAmountMoreThanCapacity(ApplicationSettings appSettings)
        {
            if (SiloCapacity != null)
            {
                if (FillLevelActivity.Amount != null)
                {
                    // These properties are created only to read the precision from their metadata.
                    AmountProperty amountProp = new AmountProperty(appSettings);
                    CapacityProperty capacityProp = new CapacityProperty(appSettings);

                    decimal capacity = Math.Round(SiloCapacity.Value, capacityProp.Metadata.Precision, MidpointRounding.AwayFromZero);
                    decimal fillLevel = Math.Round(FillLevelActivity.Amount.Value, amountProp.Metadata.Precision, MidpointRounding.AwayFromZero);

                    if (capacity < fillLevel)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
