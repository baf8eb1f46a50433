/*
 * A serializable model for the settings screen, holding the chosen sync and connection-check
 * intervals as enum values rather than milliseconds.
 */
using System;
using System.Runtime.Serialization;

using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings
{
    [DataContract]
    public class SettingData : IModel
    {
        [DataMember]
        public String Id { get; set; }
        [DataMember]
        public SyncIntervalType RefreshInterval { get; set; }
        [DataMember]
        public PingIntervalType PingInterval { get; set; }
    }
}
