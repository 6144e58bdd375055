/*
 * Carries one enterprise's settings as nullable properties: license date, rate and term, an
 * employee limit, a billing flag, six free-form text fields, time-zone values, a logo location and
 * identifier strings, with no behaviour of its own.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class Enterprise
    {
        /// <summary>
        /// Every property is nullable, so an unset value stays distinct from zero or an empty
        /// setting.
        /// </summary>
        public int? EnterpriseId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public Int16? Enabled { get; set; }
        public int? Emplimit { get; set; }
        public DateTime? LicenseDate { get; set; }
        public decimal? LicenseRate { get; set; }
        public Int16? LicenseTerm { get; set; }
        public byte? Billable { get; set; }
        public string Udf1 { get; set; }
        public string Udf2 { get; set; }
        public string Udf3 { get; set; }
        public string Udf4 { get; set; }
        public string Udf5 { get; set; }
        public string Udf6 { get; set; }
        public string OrgEmpAcctCode { get; set; }
        public double? TimeZoneOffset { get; set; }
        public Int16? TimeZoneUSDay { get; set; }
        public string LogoUrl { get; set; }
        public string GUID { get; set; }
        public string AuthToken { get; set; }

    }
}
