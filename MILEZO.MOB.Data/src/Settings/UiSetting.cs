/*
 * Farm model that holds one keyed UI setting value, with its revision and an optional object id.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Settings
{
    public class UiSetting : BaseFarmModel
    {
        public int Revision { get; set; }

        public string ObjectId { get; set; }

        public string DataKey { get; set; }

        public string DataValue { get; set; }
    }
}
