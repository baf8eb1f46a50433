/*
 * Names the two ways an assessment result can be shown: as a table or as a graph.
 */
namespace MILEZO.MOB.Data
{
    public enum AssessmentResultViewType
    {
        Table = 0,
        Graph = 1,
    }
}
