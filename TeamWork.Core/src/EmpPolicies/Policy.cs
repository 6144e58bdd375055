/*
 * Wraps a flat list of policy property entries, each keyed by PropertyId and PropertyIndex, and
 * offers typed reads, in-place writes and a flattening to delimited text. Every read and write
 * goes through GetItem, which returns the first entry whose id and index both match, so any later
 * entry with the same key is never seen. SetValue and Dehydrate act on the very list the
 * constructor received, so an entry added here also appears in the caller's list. The constructor
 * sets up the sub-policy objects with their defaults and does not fill them from the list.
 * AssignedPolicy is a separate plain record.
 */
namespace TeamWork.Core.EmpPolicies
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class Policy
    {
        /// <summary>
        /// The property list is used as given, not copied, and must not be null; every sub-policy
        /// starts with its defaults. Talroren is not created here and stays null.
        /// </summary>
        public Policy(IList<IPolicyProperty> properties)
        {
            List = properties;

            Attendance = new AttendancePolicy();
            EmployeeTimeEdit = new EmpTimeEditPolicy();
            FaceAuth = new FacialAuth();
            Holiday = new HolidayPolicy();
            Leave = new LeavePolicy();
            OverTime = new OverTimePolicy();
            PartialBreaks = new PartialPaidBreakPolicy();
            PayGroup = new PayGroupPolicy();
            PTA = new PTAPolicy();
            RestBreaks = new RestBreakPolicy();
            Rounding = new ClockRoundingPolicy();
            ShiftBased = new ShiftBasedPolicy();
            ShiftDiff = new ShiftDifferentialPolicy();
            TimeSettings = new TimeSettingsPolicy();
        }

        /// <summary>
        /// True once the list holds any entry, including a null entry or one added by SetValue;
        /// false only for an empty list.
        /// </summary>
        public bool On
        {
            get
            {
                return List.Count > 0;
            }
        }

        private IList<IPolicyProperty> List { get; set; }

        public OverTimePolicy OverTime { get; set; }

        public AttendancePolicy Attendance { get; set; }

        public EmpTimeEditPolicy EmployeeTimeEdit { get; set; }

        public TimeSettingsPolicy TimeSettings { get; set; }

        public PTAPolicy PTA { get; set; }

        public ShiftDifferentialPolicy ShiftDiff { get; set; }

        public HolidayPolicy Holiday { get; set; }

        public LeavePolicy Leave { get; set; }

        public TalrorenUnionPolicy Talroren { get; set; }

        public RestBreakPolicy RestBreaks { get; set; }

        public ShiftBasedPolicy ShiftBased { get; set; }

        public ClockRoundingPolicy Rounding { get; set; }

        public FacialAuth FaceAuth { get; set; }

        public PayGroupPolicy PayGroup { get; set; }

        public PartialPaidBreakPolicy PartialBreaks { get; set; }

        /// <summary>
        /// Writes each non-null entry as id|index|value followed by a double pipe, and writes a
        /// null or empty value as ~ so the value field is never blank. For example, PropertyId 12,
        /// index 0 and value "1" become "12|0|1||". A null PropertyId or PropertyIndex comes out as
        /// an empty field, and an empty list gives "".
        /// </summary>
        public string Dehydrate()
        {
            var sb = new StringBuilder();
            foreach (var item in this.List)
            {
                if (null != item)
                {
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        sb.AppendFormat("{0}|{1}|{2}||", item.PropertyId, item.PropertyIndex, "~");
                    }
                    else
                    {
                        sb.AppendFormat("{0}|{1}|{2}||", item.PropertyId, item.PropertyIndex, item.Value);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the raw text of the first matching entry. A missing entry and an entry whose
        /// value is null both return null, so callers can't tell these apart here.
        /// </summary>
        public string this[PolicyProperty property, int propertyIndex = 0]
        {
            get
            {
                var item = GetItem(property, propertyIndex);
                if (null != item)
                {
                    return item.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// Linear scan in list order. An entry whose PropertyId or PropertyIndex is null never
        /// equals the requested values, so it is never found.
        /// </summary>
        private IPolicyProperty GetItem(PolicyProperty property, int propertyIndex)
        {
            foreach (var item in this.List)
            {
                if (item.PropertyId == (int)property && item.PropertyIndex == propertyIndex)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to defaultValue both when no entry matches and when the matching entry's
        /// value is null or empty.
        /// </summary>
        public string this[PolicyProperty property, int propertyIndex, string defaultValue]
        {
            get
            {
                var value = this[property, propertyIndex];
                if (string.IsNullOrEmpty(value))
                {
                    return defaultValue;
                }
                return value;
            }
        }

        /// <summary>
        /// Returns null when no entry matches or when its value does not parse as an int, for
        /// example "1.5" or "abc".
        /// </summary>
        public int? GetInt(PolicyProperty property, int propertyIndex = 0)
        {
            var item = GetItem(property, propertyIndex);
            if (null != item)
            {
                int result;
                if (int.TryParse(item.Value, out result))
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as the nullable overload, but yields defaultValue instead of null for a
        /// missing or unparsable value.
        /// </summary>
        public int GetInt(PolicyProperty property, int propertyIndex = 0, int defaultValue = 0)
        {
            var item = GetItem(property, propertyIndex);
            if (null != item)
            {
                int result;
                if (int.TryParse(item.Value, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// float.TryParse uses the current culture here, so the decimal separator the stored value
        /// needs depends on that culture.
        /// </summary>
        public float GetSingle(PolicyProperty property, int propertyIndex = 0, float defaultValue = 0)
        {
            var item = GetItem(property, propertyIndex);
            if (null != item)
            {
                float result;
                if (float.TryParse(item.Value, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Checks an item for !null, !"" and != "0" to determine if the item has been turned on
        /// </summary>
        public bool GetBoolean(PolicyProperty property, int propertyIndex = 0, bool defaultValue = false)
        {
            // A call that passes only the property binds to this overload, because the other
            // overload has no default for propertyIndex. An entry with a null or empty value
            // yields defaultValue, "0" always yields false, and any other text yields true, even
            // "false".
            var item = GetItem(property, propertyIndex);
            if (null != item)
            {
                if (string.IsNullOrEmpty(item.Value)) //missing value means off
                {
                    return defaultValue;
                }
                if (item.Value == "0") //number zero means off
                {
                    return false;
                }
                //any other value means on
                return true;
            }
            return defaultValue;
        }

        /// <summary>
        /// Checks an item for !null, !"" and != "0" to determine if the item has been turned on
        /// </summary>
        public bool? GetBoolean(PolicyProperty property, int propertyIndex)
        {
            // A call that passes a property and an index binds here rather than to the defaulted
            // overload. The result is null only when the entry's value is the empty string. It is
            // false when no entry matches, when the value is null, or when it is "0", and true for
            // any other text.
            var str = this[property, propertyIndex];
            if (null != str)
            {
                if (string.IsNullOrEmpty(str)) //missing value means nothing
                {
                    return null;
                }
                if (str == "0") //number zero means off
                {
                    return false;
                }
                //any other value means on
                return true;
            }
            return false;
        }

        public void SetValue(PolicyProperty property, int propertyIndex, string value)
        {
            // Changes the first matching entry in place, or else appends a new PolicyPropertyTemp,
            // which turns On true for a list that was empty. A fixed-size list such as an array
            // throws on the Add.
            var item = GetItem(property, propertyIndex);
            if (null != item)
            {
                item.Value = value;
            }
            else
            {
                List.Add(new PolicyPropertyTemp { PropertyId = (int)property, PropertyIndex = propertyIndex, Value = value });
            }
        }

        /// <summary>
        /// Minimal IPolicyProperty that SetValue uses to create an entry that was missing.
        /// </summary>
        public class PolicyPropertyTemp : IPolicyProperty
        {
            public int? PropertyId { get; set; }
            public int? PropertyIndex { get; set; }
            public string Value { get; set; }
        }
    }

    /// <summary>
    /// Plain record of a policy assignment: the policy and employee ids, the start and end of the
    /// span, a numeric type and the policy name. Any of these may be unset.
    /// </summary>
    public class AssignedPolicy
    {
        public int? PolicyId { get; set; }

        public int? EmployeeId { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public int? Type { get; set; }

        public string PolicyName { get; set; }
    }
}
