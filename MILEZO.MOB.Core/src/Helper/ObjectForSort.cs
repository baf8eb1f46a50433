/*
 * Pairs an object with a first and a second comparable sort key.
 */
using System;

namespace MILEZO.MOB.Core.Helper
{
    public class ObjectForSort<TObj>
    {
        public TObj Obj { get; set; }
        public IComparable FirstSortKey { get; set; }
        public IComparable SecondSortKey { get; set; }

    }
}
