/*
 * A section and row pair. The parameterless constructor gives (-1, -1), which the lookups return
 * when no section or row matches.
 */
namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
    public class SectionedIndex
    {
        public int Section { get; set; }

        public int Row { get; set; }

        public SectionedIndex() : this(-1, -1)
        { }

        public SectionedIndex(int section, int row)
        {
            this.Section = section;
            this.Row = row;
        }
    }
}
