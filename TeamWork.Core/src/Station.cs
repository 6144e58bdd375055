/*
 * Describes a station as a BaseItem with a pay rate, swap and style settings, a default task and
 * activity with lists of allowed ids, and twenty user-defined text slots, Udf1 to Udf20.
 * GetUdfValue and SetUdfValue reach those slots through a 1-based index, so callers can loop over
 * the slots instead of naming each property. An index of 0, a negative one or one above 20 reaches
 * no slot.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class Station : BaseItem, IUserDefined
    {
        public string Description { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// PayRate is a nullable decimal, so null stands for no rate given, which is not the same
        /// as a rate of zero.
        /// </summary>
        public decimal? PayRate { get; set; }
        public bool AllowSwap { get; set; }
        public string Udf1 { get; set; }
        public string Udf2 { get; set; }
        public string Udf3 { get; set; }
        public string Udf4 { get; set; }
        public string Udf5 { get; set; }
        public string Udf6 { get; set; }
        public string Udf7 { get; set; }
        public string Udf8 { get; set; }
        public string Udf9 { get; set; }
        public string Udf10 { get; set; }
        public string Udf11 { get; set; }
        public string Udf12 { get; set; }
        public string Udf13 { get; set; }
        public string Udf14 { get; set; }
        public string Udf15 { get; set; }
        public string Udf16 { get; set; }
        public string Udf17 { get; set; }
        public string Udf18 { get; set; }
        public string Udf19 { get; set; }
        public string Udf20 { get; set; }

        public int? DefaultTaskId { get; set; }
        public int? DefaultActivityId { get; set; }
        public string Color { get; set; }
        public int? StyleId { get; set; }
        /// <summary>
        /// TaskIds and ActivityIds are not created here and start null until a caller sets them.
        /// </summary>
        public List<int> TaskIds { get; set; }
        public List<int> ActivityIds { get; set; }
        public bool SwapZeroHeadsStation { get; set; }
        public bool SwapNoHoursStation { get; set; }

        /// <summary>
        /// Maps index 1 to Udf1 and so on up to 20 for Udf20; for example, index 7 returns Udf7.
        /// Any other index returns null, which is also what a slot holding null returns, so a null
        /// result alone does not tell an unknown index from an empty slot.
        /// </summary>
        public string GetUdfValue(int index)
        {
            switch (index)
            {
                case 1:
                    return Udf1;
                case 2:
                    return Udf2;
                case 3:
                    return Udf3;
                case 4:
                    return Udf4;
                case 5:
                    return Udf5;
                case 6:
                    return Udf6;
                case 7:
                    return Udf7;
                case 8:
                    return Udf8;
                case 9:
                    return Udf9;
                case 10:
                    return Udf10;
                case 11:
                    return Udf11;
                case 12:
                    return Udf12;
                case 13:
                    return Udf13;
                case 14:
                    return Udf14;
                case 15:
                    return Udf15;
                case 16:
                    return Udf16;
                case 17:
                    return Udf17;
                case 18:
                    return Udf18;
                case 19:
                    return Udf19;
                case 20:
                    return Udf20;
                // This branch catches every index outside 1 to 20, so a bad index gives null
                // instead of throwing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes value into the slot matching the index, using the same 1-to-20 numbering
        /// GetUdfValue reads. For example, SetUdfValue(3, "a") followed by GetUdfValue(3) returns
        /// "a". The switch has no default, so an index outside that range changes nothing and
        /// raises no error.
        /// </summary>
        public  void SetUdfValue(int index, string value)
        {
            switch (index)
            {
                case 1:
                    this.Udf1 = value;
                    break;
                case 2:
                    this.Udf2 = value;
                    break;
                case 3:
                    this.Udf3 = value;
                    break;
                case 4:
                    this.Udf4 = value;
                    break;
                case 5:
                    this.Udf5 = value;
                    break;
                case 6:
                    this.Udf6 = value;
                    break;
                case 7:
                    this.Udf7 = value;
                    break;
                case 8:
                    this.Udf8 = value;
                    break;
                case 9:
                    this.Udf9 = value;
                    break;
                case 10:
                    this.Udf10 = value;
                    break;
                case 11:
                    this.Udf11 = value;
                    break;
                case 12:
                    this.Udf12 = value;
                    break;
                case 13:
                    this.Udf13 = value;
                    break;
                case 14:
                    this.Udf14 = value;
                    break;
                case 15:
                    this.Udf15 = value;
                    break;
                case 16:
                    this.Udf16 = value;
                    break;
                case 17:
                    this.Udf17 = value;
                    break;
                case 18:
                    this.Udf18 = value;
                    break;
                case 19:
                    this.Udf19 = value;
                    break;
                case 20:
                    this.Udf20 = value;
                    break;
            }
        }

        private string _swapZeroHeadsStationIds = string.Empty;
        private string _wapNoHoursStationIds = string.Empty;
    }
}
