using MOB.Common.DB;

namespace MILEZO.MOB.Data.Model
{
    public static class FarmContextModelManagerExtensions
    {
        /// <summary>
        /// The id when its record belongs to the selected farm or to its parent farm, else null.
        /// </summary>
        public static string FindOtherFarmDataId<TModel>(this IFarmContextModelManager<TModel> manager, DatabaseUnitOfWork readableDb,
            string selectedFarm, string parentFarm, string id) where TModel : class, IFarmModel, new()
        {
            TModel model = manager.GetData(readableDb, id);
            if (model == null || model.FarmId == selectedFarm || (!string.IsNullOrEmpty(parentFarm) && model.FarmId == parentFarm))
            {
                return id;
            }
            return null;
        }
    }
}
