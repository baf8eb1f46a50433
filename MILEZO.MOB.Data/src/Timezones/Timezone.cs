/*
 * Timezone data from the shared TzInfo type, usable as an app model through IModel.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Data.Timezone;

namespace MILEZO.MOB.Data.Timezones
{
    public class Timezone : TzInfo, IModel
    {
        public Timezone() { }
    }
}
