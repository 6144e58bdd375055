/*
 * Holds one business's settings as a flat set of nullable properties: identity and contact data,
 * license terms, scheduling limits and weights, swap, time, break and qualification options,
 * coordinates and user-defined fields. No property checks or relates to another, so any limits
 * between them must be kept by the code that fills the object, and an unset value reads as null
 * rather than zero or false.
 */
namespace TeamWork.Core.Entities
{
    public class Business
    {
        /// <summary>
        /// BusinessId is the key here, while EnterpriseId ties the business to an enterprise; both
        /// may be null on a new object.
        /// </summary>
        public int? BusinessId { get; set; }
        public int? EnterpriseId { get; set; }
        public string? Name { get; set; }
        public string? Code { get; set; }
        public string? City { get; set; }
        public string? State { get; set; }
        public string? Country { get; set; }
        public string? Address1 { get; set; }
        public string? Address2 { get; set; }
        public string? Zip { get; set; }
        public string? Phone { get; set; }
        public string? Fax { get; set; }
        /// <summary>
        /// Enabled is a short, not a bool, so it holds any value from -32768 to 32767 and callers
        /// compare numbers rather than true and false.
        /// </summary>
        public short? Enabled { get; set; }
        /// <summary>
        /// A short caps these counts at 32767; an unchecked cast from int 40000 wraps to -25536.
        /// </summary>
        public short? MaxEmp { get; set; }
        public short? MinHours { get; set; }
        public short? MaxHours { get; set; }
        public short? MaxHoursStrict { get; set; }
        public short? EmpConsecutiveDays { get; set; }
        public short? MinDowntime { get; set; }
        public int? MaxUsers { get; set; }
        public DateTime? LicenseDate { get; set; }
        /// <summary>
        /// Billable and Selfadjust are bytes limited to 0 to 255; an unchecked cast of int 256
        /// becomes 0.
        /// </summary>
        public byte? Billable { get; set; }
        public byte? Selfadjust { get; set; }
        /// <summary>
        /// GUID is kept as a string, so this type does not check its format.
        /// </summary>
        public string? GUID { get; set; }
        public bool? AllowSwapping { get; set; }
        public short? TimeZoneOffset { get; set; }
        public short? TimeZoneUsday { get; set; }
        public DateTime? AgreeReq { get; set; }
        public DateTime? AgreeDate { get; set; }
        public bool? EmpFullView { get; set; }
        public short? Randomize { get; set; }
        public short? RandomShifts { get; set; }
        /// <summary>
        /// MaxDowntime is a double while MinDowntime above is a short, so comparing the two
        /// promotes the short to double.
        /// </summary>
        public double? MaxDowntime { get; set; }
        public bool? EmpAvailEdit { get; set; }
        public bool? EmpAltEdit { get; set; }
        public short? WeightRank { get; set; }
        public short? WeightHours { get; set; }
        public short? WeightEmpCount { get; set; }
        public bool? EmpEditInfo { get; set; }
        public bool? EmpEditParms { get; set; }
        public bool? EmpContactView { get; set; }
        public bool? EmpAddDaysoff { get; set; }
        public short? EmpDaysoffView { get; set; }
        public short? SwapSkillChk { get; set; }
        public short? SwapHoursChk { get; set; }
        public short? SwapBuffer { get; set; }
        public short? SwapBufferEmpty { get; set; }
        public short? SwapOverlap { get; set; }
        public byte? SwapMaxConDays { get; set; }
        public short? Collaboration { get; set; }
        public string? Repname { get; set; }
        public string? Repemail { get; set; }
        public string? Admnote { get; set; }
        public string? Version { get; set; }
        public short? Schedules { get; set; }
        public short? Forecasts { get; set; }
        public short? Advreports { get; set; }
        public short? Schaudit { get; set; }
        public short? SwapDaysChk { get; set; }
        public short? SwapShiftsChk { get; set; }
        public short? SwapGapChk { get; set; }
        public short? SwapApproval { get; set; }
        public double? MinSplitGap { get; set; }
        public short? WeightDayStation { get; set; }
        /// <summary>
        /// LicenseRate uses decimal, which keeps base-10 fractions such as 0.1 exact, unlike the
        /// double fields in this class.
        /// </summary>
        public decimal? LicenseRate { get; set; }
        public short? LicenseTerm { get; set; }
        public short? TimeSystem { get; set; }
        public short? TimeClock { get; set; }
        public short? TimeCard { get; set; }
        public short? TimeRoundMin { get; set; }
        public short? TimeOnlyShiftClock { get; set; }
        public short? TimeFlagEarlyOn { get; set; }
        public short? TimeFlagLateOff { get; set; }
        public short? TimeFlagNoSch { get; set; }
        public short? TimeEarlyShiftMin { get; set; }
        public short? TimeCardTimes { get; set; }
        public short? TimeLateShiftMin { get; set; }
        public double? TimeAddBreak { get; set; }
        public double? TimeAddBreakAmt { get; set; }
        /// <summary>
        /// These week counts are bytes, so a value above 255 cannot be stored.
        /// </summary>
        public byte? TimeCardWeeksBack { get; set; }
        public byte? TimeCardWeeksForward { get; set; }
        public int? TimeTTID { get; set; }
        public string? TimeIPs { get; set; }
        public byte? Keepalive { get; set; }
        public byte? MaxDays { get; set; }
        public short? MaxShifts { get; set; }
        /// <summary>
        /// MaxHours2 is a double while MaxHours above is a short, so only this one can hold
        /// fractions such as 7.5.
        /// </summary>
        public double? MaxHours2 { get; set; }
        public byte? MaxDays2 { get; set; }
        public short? MaxShifts2 { get; set; }
        public short? ShiftApproval { get; set; }
        public byte? BreakSizeMinutes { get; set; }
        public byte? BreakSlotMinutes { get; set; }
        public short? BreakMinShiftMinutes { get; set; }
        public short? BreakMinBufferMinutes { get; set; }
        public byte? BreakMinHeadsPct { get; set; }
        public byte? BreakMinHeads { get; set; }
        public short? BidBoard { get; set; }
        public short? EmpSplitMerge { get; set; }
        public byte? QualSystem { get; set; }
        public byte? QualEnforce { get; set; }
        public byte? QualEffCheck { get; set; }
        public byte? TourBidding { get; set; }
        public double? TimeMaxHoursPerDay { get; set; }
        public byte? Deployed { get; set; }
        /// <summary>
        /// Latitude and Longitude are strings, while Lat and Long further down are doubles; the
        /// class keeps both forms and does not link them.
        /// </summary>
        public string? Latitude { get; set; }
        public string? Longitude { get; set; }
        public int? FolderId { get; set; }
        /// <summary>
        /// Udf1 to Udf6 sit in this block and Udf7 to Udf10 lower down; all ten are unconstrained
        /// strings.
        /// </summary>
        public string? Udf1 { get; set; }
        public string? Udf2 { get; set; }
        public string? Udf3 { get; set; }
        public string? Udf4 { get; set; }
        public string? Udf5 { get; set; }
        public string? Udf6 { get; set; }
        public string? ExternalBusinessId { get; set; }
        public int? PolicyGroupId { get; set; }
        public byte? MaxDaysMonth { get; set; }
        public short? MaxShiftsMonth { get; set; }
        /// <summary>
        /// MaxHoursMonth is a double, while MaxDaysMonth is a byte, so the monthly day limit tops
        /// out at 255.
        /// </summary>
        public double? MaxHoursMonth { get; set; }
        public string? TimeActivityId { get; set; }
        public short? SwapShowEmpName { get; set; }
        public short? SwapShowNote { get; set; }
        public short? SwapShowStation { get; set; }
        public string? Email { get; set; }
        public short? SwapShowGroup { get; set; }
        public short? ShiftNoteView { get; set; }
        public bool? EmpPayView { get; set; }
        public short? WeightSortStart { get; set; }
        public short? WeightRotationDay { get; set; }
        public double? Lat { get; set; }
        public double? Long { get; set; }
        public bool? EmpShiftCancel { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string? Udf7 { get; set; }
        public string? Udf8 { get; set; }
        public string? Udf9 { get; set; }
        public string? Udf10 { get; set; }
        /// <summary>
        /// MaxSplits is a byte from 0 to 255 and MaxConsecHours a double, so only the latter
        /// accepts fractional values.
        /// </summary>
        public byte? MaxSplits { get; set; }
        public double? MaxConsecHours { get; set; }
    }
}
