/*
 * A holiday with a start, an end, a name and a type string.
 */
using System;

namespace TeamWork.Core
{
    public interface IHoliday
    {
        DateTime Start { get; }
        DateTime End { get; }
        string Name { get; }
        string Type { get; }
    }
}
