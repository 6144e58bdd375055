/*
 * Holds one employee's credential record as a plain property bag that combines the credential's
 * catalogue fields, the employee's name and ids, and the assignment's dates, status and approval
 * stamps. Three read-only properties derive state from stored values: NeedsApproval from EmpAdded
 * and OrgApproved, IsComplete from Completed, NeedsApproval and Status, and IsExpired from
 * EffectiveEnd against the UTC clock. FullName and OrgApprovedName build "Last, First" strings
 * from two separate pairs of name fields.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class EmployeeCredential
    {
        public string CredentialName { get; set; }
        public string CredentialCode { get; set; }
        public string CredentialType { get; set; }
        public string CredentialExternalId { get; set; }
        public decimal? Units { get; set; }
       public decimal? Hours { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmployeeExternalId { get; set; }
        /// <summary>
        /// String concatenation treats null as empty, so with both names null the result is ", ";
        /// unlike OrgApprovedName, this is not turned into null.
        /// </summary>
        public string FullName { get { return LastName + ", " + FirstName; } }
 public int? DefaultLocId { get;set;}

        /// <summary>
        /// True only when EmpAdded is exactly true, since null or false do not count, and
        /// OrgApproved has no value; setting an approval date clears the need.
        /// </summary>
        public bool NeedsApproval
        {
            get
            {
                return (EmpAdded == true && OrgApproved == null);
            }
        }
        public bool IsComplete
        {
            get
            {
                // A null Status counts as not complete; the status text must be
                // "valid" in any case under the current culture.
                return (Completed.HasValue == true && NeedsApproval == false && string.Equals(Status, "valid", StringComparison.CurrentCultureIgnoreCase));
            }
        }
        /// <summary>
        /// A null EffectiveEnd never expires; otherwise the end is compared with DateTime.UtcNow,
        /// so an end one second in the past already counts as expired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                return EffectiveEnd.HasValue && EffectiveEnd.Value < DateTime.UtcNow;
            }
        }
        public string UserLast { get; set; }
        public string UserFirst { get; set; }
        /// <summary>
        /// With both user names null or empty the text is ", ", which becomes null so no approver
        /// is shown; if only one part is missing, a string with a dangling comma is still returned.
        /// </summary>
        public string OrgApprovedName { get { string name = UserLast + ", " + UserFirst; if (name == ", ") name = null; return name; } }
        public int? AttachementCount { get; set; }
        public int? Id { get; set; }
        public int? CredentialId { get; set; }
        public string Folder { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? CompleteBy { get; set; }
        public DateTime? Completed { get; set; }
        public DateTime? EffectiveStart { get; set; }
        public DateTime? EffectiveEnd { get; set; }
        public string Notes { get; set; }
        public string Editby { get; set; }
        public int? EditId { get; set; }
        public DateTime? Updated { get; set; }
        public string ExternalId { get; set; }
        public int? EnterpriseId { get; set; }
        public int? EmployeeId { get; set; }
        public string Authority { get; set; }
        public string AuthorityScore { get; set; }
        public string AuthorityCoverage { get; set; }
        public string PhysicalItemId { get; set; }
        public string AuthorityItemId { get; set; }
        public string EditUserType { get; set; }
        public DateTime? OrgApproved { get; set; }
        public int? OrgApprovedId { get; set; }
        public bool? EmpAdded { get; set; }

    }
}
