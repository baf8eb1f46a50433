/*
 * Marks data that carries an optional integer priority, which may be null.
 */
using System;

namespace MILEZO.MOB.Common.Priority
{
    public interface IPriorityData
    {
        Int32? Priority { get; set; }
    }
}
