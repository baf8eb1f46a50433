/*
 * Holds an id and name pair that the constructor sets and public setters can still change
 * afterwards.
 */
namespace MILEZO.MOB.Core.ResourcesData.Controllers.Selection
{
    public class ObjectSelectionRefObjData
    {
        public ObjectSelectionRefObjData(string id, string name)
        {
            Id = id;
            Name = name;
        }
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
