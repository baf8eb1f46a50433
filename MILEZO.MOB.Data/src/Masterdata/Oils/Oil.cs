/*
 * Oil master-data record: a farm model with a name and a description.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public class Oil:BaseFarmModel
    {
         public string Name { get; set; }

        public string Description { get; set; }
    }
}
