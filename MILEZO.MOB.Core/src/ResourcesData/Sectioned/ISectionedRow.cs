/*
 * A row carrying both its section position and its flat index.
 */
namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
  public interface ISectionedRow
  {
    SectionedIndex SectionedIndex { get; set; }
    int FlatRowIndex { get; set; }
  }
}
