/*
 * Declares a parser type with only an empty default constructor.
 */
namespace MILEZO.MOB.Core.Grid
{
    public class GridDataParser
    {
        public GridDataParser()
        {
        }
    }
}
