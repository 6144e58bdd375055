/*
 * Holds a signed count of days, weeks, months or years and applies it to a date; its short text
 * form also drives equality and hashing.
 */
using System;

namespace TeamWork.Core;

public class DateOffset
{
  private DateOffsetUnit _unit;
  private int _count;

  public DateOffset(DateOffsetUnit unit, int count)
  {
    _unit = unit;
    _count = count;
  }

  public DateOffsetUnit Unit
  {
    get { return _unit; }
  }

  public int Count
  {
    get { return _count; }
  }

  public DateTime GetDate(DateTime fromDate)
  {
    switch (_unit)
    {
      case DateOffsetUnit.Day:
        return fromDate.AddDays(_count);

      case DateOffsetUnit.Week:
        return fromDate.AddDays(7 * _count);

      case DateOffsetUnit.Month:
        return fromDate.AddMonths(_count);

      case DateOffsetUnit.Year:
        return fromDate.AddYears(_count);

      // Any other unit value applies the count as days.
      default:
        return fromDate.AddDays(_count);
    }
  }

  public override string ToString()
  {
    // Builds the unit's first letter plus the count with its minus sign written as "n", so Week
    // with -2 gives "Wn2".
    return _unit.ToString().Substring(0, 1) + _count.ToString().Replace("-", "n");
  }

  public override bool Equals(object obj)
  {
    DateOffset to = obj as DateOffset;

    if (to == null)
      return false;

    // Equality compares text forms, matching GetHashCode, which hashes the same string.
    return ToString().Equals(to.ToString());
  }

  public override int GetHashCode()
  {
    return ToString().GetHashCode();
  }
}
