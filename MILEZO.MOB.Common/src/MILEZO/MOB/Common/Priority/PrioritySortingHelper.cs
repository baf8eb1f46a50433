/*
 * Keeps integer sort priorities for items in a user-ordered list. Values are spread over 0 to
 * int.MaxValue, so a moved item can usually take the midpoint of its neighbours without
 * renumbering others. When neighbours leave no gap, nearby items are shifted one at a time until a
 * gap is found, and every item whose priority changed is reported.
 */
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Common.Priority
{
    public static class PrioritySortingHelper<T> where T : IPriorityData, new()
    {
        private const int MIN_PRIORITY = 0;
        public const int MAX_PRIORITY = int.MaxValue;

        /// <summary>
        /// Spaces priorities evenly, with a gap at each end. For 3 items the step is
        /// floor(2147483647 / 4) = 536870911, giving 536870911, 1073741822 and 1610612733. Returns
        /// false for a null or empty list.
        /// </summary>
        public static bool ResetPriority(List<T> priorityList)
        {
            if (priorityList != null && priorityList.Count > 0)
            {
                int priorityStep = (int)Math.Floor((double)MAX_PRIORITY / (priorityList.Count + 1d));
                int nextPriority = priorityStep;
                foreach (T item in priorityList)
                {
                    item.Priority = nextPriority;
                    nextPriority += priorityStep;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects the list already in its new display order, with the moved item at position and
        /// each neighbour holding a priority. The moved item gets a value between its neighbours
        /// and is returned last, after any shifted items. A list of fewer than two items gives an
        /// empty result. Each value is halved before adding, so large priorities never overflow
        /// int.
        /// </summary>
        public static List<T> ReorderPriorityAt(List<T> priorityList, int position)
        {
            List<T> changedList = new List<T>();
            if (priorityList != null && priorityList.Count > 1)
            {               
                if (priorityList.Count - 1 == position)
                {
                    // move to back but last item already has max priority, 
                    // shift the last item by 1 back and insert 'dragged' item in last position
                    if (priorityList[position - 1].Priority == MAX_PRIORITY)
                    {
                        priorityList[position].Priority = priorityList[position - 1].Priority;
                        SeekPriorityToBack(priorityList, position, changedList);
                    }
                    // move to back just before max priority
                    else
                    {
                        // Midpoint of the previous item and MAX_PRIORITY, rounded up: a previous
                        // value of 1610612733 gives 1073741823.5 + 805306366.5 = 1879048190.
                        priorityList[position].Priority = (int)Math.Ceiling((double)MAX_PRIORITY / 2d + (priorityList[position - 1].Priority.Value / 2d));
                    }
                }
                // command to move "front" most
                else if (position == 0)
                {
                    // move to front but first item already has min priority, 
                    // shift the first item by one to front and insert 'dragged' item in first position
                    if (priorityList[position + 1].Priority == MIN_PRIORITY)
                    {
                        priorityList[position].Priority = priorityList[position + 1].Priority;
                        SeekPriorityToFront(priorityList, position, changedList);
                    }
                    // move to front just before min priority
                    else
                    {
                        // Half the next item's priority, rounded down: a next value of 536870911
                        // gives 268435455.
                        priorityList[position].Priority = (int)Math.Floor((double)MIN_PRIORITY + priorityList[position + 1].Priority.Value / 2d);
                    }
                }
                // 1. move in between items
                // 2. average of exclusive siblings is same with item to be moved
                else
                {
                    int? prevPriority = priorityList[position - 1].Priority;
                    int? nextPriority = priorityList[position + 1].Priority;

                    int newPriority = 0;
                    // If the old priority is above the previous item's, the midpoint is rounded
                    // down; on a collision the item takes the next item's value and later items
                    // are shifted. Otherwise the midpoint is rounded up, and a collision shifts
                    // earlier items instead.
                    if (priorityList[position].Priority > prevPriority)
                    {
                        newPriority = (int)Math.Floor((double)prevPriority.Value / 2d + ((double)nextPriority.Value / 2d));
                    }
                    else
                    {
                        newPriority = (int)Math.Ceiling((double)prevPriority.Value / 2d + ((double)nextPriority.Value / 2d));
                    }

                    // This is the no-gap case: with neighbours 10 and 11, the midpoint rounds to
                    // one of them.
                    if (newPriority == prevPriority || newPriority == nextPriority)
                    {
                        if (priorityList[position].Priority > prevPriority)
                        {
                            priorityList[position].Priority = nextPriority;

                            SeekPriorityToFront(priorityList, position, changedList);
                        }
                        else
                        {
                            priorityList[position].Priority = prevPriority;

                            SeekPriorityToBack(priorityList, position, changedList);
                        }
                    }
                    else
                    {
                        priorityList[position].Priority = newPriority;
                    }
                }

                changedList.Add(priorityList[position]);
            }

            return changedList;
        }

        /// <summary>
        /// Walks forward from the item after position, lifting each item to the midpoint with its
        /// successor. When that midpoint equals either value, the item copies its successor's
        /// priority and the walk goes on; it stops at the first real gap. For a moved 11 before 11,
        /// 12, 20, the 11 becomes 12 and the 12 becomes 16. The last item moves toward
        /// MAX_PRIORITY.
        /// </summary>
        static void SeekPriorityToFront(List<T> priorityList, int position, List<T> changedList)
        {
            int listCount = priorityList.Count;
            for (int i = position + 1; i < listCount; i++)
            {
                changedList.Add(priorityList[i]);
                int newPriority = 0;
                if (i + 1 == listCount)
                {
                    newPriority = (int)Math.Floor((double)priorityList[i].Priority.Value / 2d + (MAX_PRIORITY / 2d));
                    priorityList[i].Priority = newPriority;
                }
                else
                {
                    newPriority = (int)Math.Floor(((double)priorityList[i].Priority.Value / 2d + (double)priorityList[i + 1].Priority.Value / 2d));

                    if (priorityList[i].Priority == newPriority || priorityList[i + 1].Priority == newPriority)
                    {
                        priorityList[i].Priority = priorityList[i + 1].Priority;
                    }
                    else
                    {
                        priorityList[i].Priority = newPriority;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the forward walk, moving earlier items down and rounding up. For 5, 9, 10 before
        /// a moved 10, the 10 becomes 9 and the 9 becomes 7. The first item moves toward 0.
        /// </summary>
        static void SeekPriorityToBack(List<T> priorityList, int position, List<T> changedList)
        {
            for (int i = position - 1; i >= 0; i--)
            {
                changedList.Add(priorityList[i]);
                int newPriority = 0;

                if (i - 1 < 0)
                {
                    newPriority = (int)Math.Ceiling((double)priorityList[i].Priority.Value / 2d + (MIN_PRIORITY / 2d));
                    priorityList[i].Priority = newPriority;
                }
                else
                {
                    newPriority = (int)Math.Ceiling((double)priorityList[i].Priority.Value / 2d + (double)priorityList[i - 1].Priority.Value / 2d);

                    if (priorityList[i].Priority == newPriority || priorityList[i - 1].Priority == newPriority)
                    {
                        priorityList[i].Priority = priorityList[i - 1].Priority;
                    }
                    else
                    {
                        priorityList[i].Priority = newPriority;
                        break;
                    }
                }
            }
        }
    }
}
