/*
 * Carries a system user's login name, password, contact details and enabled flag, plus nullable
 * short flags for admin status and for adding, editing or deleting businesses and quotes and
 * running SQL queries or updates.
 */
namespace TeamWork.Core.Entities
{
    public class SystemUser
    {
        public int? Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public short? IsAdmin { get; set; }
        public short? AllowBusinessAdd { get; set; }
        public short? AllowBusinessEdit { get; set; }
        public short? AllowBusinessDelete { get; set; }
        public short? AllowQuoteAdd { get; set; }
        public short? AllowQuoteEdit { get; set; }
        public short? AllowQuoteDelete { get; set; }
        public short? AllowSqlQuery { get; set; }
        public short? AllowSqlUpdate { get; set; }

        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public bool? IsEnabled { get; set; }
    }
}
