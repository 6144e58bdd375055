/*
 * Employee status bit flags. All is 7 (1|2|4) and PendingAndActive is 6 (2|4).
 */
using System;

namespace TeamWork.Core
{
    [Flags]
    public enum EmployeeStatusFlag
    {
        InActive = 1,
        Pending = 2,
        Active = 4,
        All = 7,
        PendingAndActive = 6
    }
}
