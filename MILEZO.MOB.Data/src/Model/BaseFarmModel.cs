/*
 * Base for models owned by a farm through FarmId.
 */
using SQLite;

namespace MILEZO.MOB.Data.Model
{
    public abstract class BaseFarmModel : BaseModel, IFarmModel
    {
        public string FarmId
        { get; set; }
    }
}
