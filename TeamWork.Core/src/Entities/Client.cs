/*
 * Client record scoped to an enterprise, with name, contact, address, login, date and user-defined
 * fields, a ParentId and coordinates, plus EnterpriseEnabled and a computed FullName.
 */
namespace TeamWork.Core.Entities
{
    public class Client
    {
        public int? ClientId { get; set; }
        public int? EnterpriseId { get; set; }
        public string? LastName { get; set; }
        public string? FirstName { get; set; }
        public string? NickName { get; set; }
        public string? PhoneNo { get; set; }
        public string? PhoneNo2 { get; set; }
        public string? PhoneNo3 { get; set; }
        public string? Fax { get; set; }
        public string? Email { get; set; }
        public string? Address { get; set; }
        public string? Address2 { get; set; }
        public string? City { get; set; }
        public string? State { get; set; }
        public string? Postalcode { get; set; }
        public string? Country { get; set; }
        public string? Username { get; set; }
        public string? Password { get; set; }
        public DateTime? Created { get; set; }
        public string? ExternalClientId { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Udf1 to Udf6 sit here and Udf7 to Udf10 further down; all ten are unconstrained strings.
        /// </summary>
        public string? Udf1 { get; set; }
        public string? Udf2 { get; set; }
        public string? Udf3 { get; set; }
        public string? Udf4 { get; set; }
        public string? Udf5 { get; set; }
        public string? Udf6 { get; set; }
        public string? Notes { get; set; }
        public int? ParentId { get; set; }
        /// <summary>
        /// Lat and Long are nullable doubles; Long is legal as a name because C# keywords are
        /// lowercase.
        /// </summary>
        public double? Lat { get; set; }
        public double? Long { get; set; }
        public string? Udf7 { get; set; }
        public string? Udf8 { get; set; }
        public string? Udf9 { get; set; }
        public string? Udf10 { get; set; }
        // ==========
        public short? EnterpriseEnabled { get; set; }
        /// <summary>
        /// Recomputed on every read as LastName, a comma and space, then FirstName; nulls become
        /// empty, so LastName "A" with FirstName null gives "A, " and both null give ", ", never
        /// null.
        /// </summary>
        public string FullName { get { return LastName + ", " + FirstName; } }
        // ==========
    }
}
