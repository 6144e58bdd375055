/*
 * A combinable flag set of employee fields, where members are joined with bitwise OR.
 */
using System;

namespace TeamWork.Core;

[Flags]
public enum EmployeeSelectField
{
    FirstName = 0,
    LastName = 1,
    LocalEmployeeId = 2,
    EmployeeId = 4,
    Position = 8,
    Agreement = 16,
    Policy = 32,
    PolicyUdf3 = 64
}
