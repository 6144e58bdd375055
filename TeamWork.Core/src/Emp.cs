/*
 * Contact record of an employee: name parts, an email, three numbered phones and a mobile, and a
 * two-line postal address, all strings, with no id or checks of their own.
 */
namespace TeamWork.Core
{
    /// <summary>
    /// An employee.
    /// </summary>
    public class Emp
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        public string Email { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Postal { get; set; }
    }
}
