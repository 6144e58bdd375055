/*
 * Pairs an employee id with a text message.
 */
namespace TeamWork.Core
{
    public class EmpMessage
    {
        public int EmployeeId { get; set; }

        public string Message { get; set; }

    }
}
