/*
 * Maps between the text codes used for tour settings and their enums. Each parse method falls back
 * to a default value on unknown input, and each to-string method returns "" for enum values it
 * does not list. Most parsers ignore case, but the leave-hours parser matches case exactly. Every
 * string that a to-string method returns parses back to the same value.
 */
namespace TeamWork.Core.Bidding
{
    public class TourSetUtility
    {
        public static TourSetType GetSetType(string setType)
        {
            // WorkBid is both the "work" result and the fallback for unknown text. Because ToLower
            // is called, setType must not be null.
            TourSetType ret = TourSetType.WorkBid;
            switch (setType.ToLower())
            {
                case "work":
                    ret = TourSetType.WorkBid;
                    break;
                // Both spellings are accepted, but GetSetTypeString writes only "worktemp".
                case "worktemp":
                case "worktemplate":
                    ret = TourSetType.WorkTemplate;
                    break;
                case "leavecal":
                    ret = TourSetType.LeaveCalendar;
                    break;
                case "custom":
                    ret = TourSetType.Custom;
                    break;
            }
            return ret;
        }

        public static string GetSetTypeString(TourSetType setType)
        {
            string ret = "";
            switch (setType)
            {
                case TourSetType.WorkBid:
                    ret = "work";
                    break;
                case TourSetType.WorkTemplate:
                    ret = "worktemp";
                    break;
                case TourSetType.LeaveCalendar:
                    ret = "leavecal";
                    break;
                case TourSetType.Custom:
                    ret = "custom";
                    break;
            }
            return ret;
        }

        public static TourLeaveHoursCalculation GetLeaveHoursCalculation(string calcType)
        {
            TourLeaveHoursCalculation ret = TourLeaveHoursCalculation.None;
            // No ToLower here, so "bid" does not match and gives None. A null calcType matches no
            // case and also gives None.
            switch (calcType)
            {
                case "8PerDay":
                case "EightHoursPerDay":
                    ret = TourLeaveHoursCalculation.EightHoursPerDay;
                    break;
                case "8PerWeekday":
                case "EightHoursPerWeekday":
                    ret = TourLeaveHoursCalculation.EightHoursPerWeekday;
                    break;
                case "Scheduled":
                case "ScheduledHours":
                    ret = TourLeaveHoursCalculation.ScheduledHours;
                    break;
                case "Bid":
                case "BidHours":
                    ret = TourLeaveHoursCalculation.BidHours;
                    break;
                case "Pattern":
                case "PatternHours":
                    ret = TourLeaveHoursCalculation.PatternHours;
                    break;
            }
            return ret;
        }

        public static string GetLeaveHoursCalculationString(TourLeaveHoursCalculation calcType)
        {
            // Returns "" for None or any value not listed, which GetLeaveHoursCalculation reads
            // back as None.
            string ret = "";
            switch (calcType)
            {
                case TourLeaveHoursCalculation.EightHoursPerDay:
                    ret = "8PerDay";
                    break;
                case TourLeaveHoursCalculation.EightHoursPerWeekday:
                    ret = "8PerWeekday";
                    break;
                case TourLeaveHoursCalculation.ScheduledHours:
                    ret = "Scheduled";
                    break;
                case TourLeaveHoursCalculation.BidHours:
                    ret = "Bid";
                    break;
                case TourLeaveHoursCalculation.PatternHours:
                    ret = "Pattern";
                    break;
            }
            return ret;
        }

        // Stage
        public static TourSetStage GetSetStage(string stage)
        {
            // Null, empty and unknown text all give Setup. Each stage also accepts a number code,
            // and Complete uses "100" rather than "5".
            if (string.IsNullOrEmpty(stage)) return TourSetStage.Setup;
            switch (stage.ToLower())
            {
                case "setup":
                case "0":
                    return TourSetStage.Setup;

                case "preview":
                case "1":
                    return TourSetStage.Preview;

                case "select":
                case "2":
                    return TourSetStage.Select;

                case "assign":
                case "3":
                    return TourSetStage.Assign;

                case "pause":
                case "4":
                    return TourSetStage.Pause;

                case "complete":
                case "100":
                    return TourSetStage.Complete;

            }
            return TourSetStage.Setup;
        }

        public static TourEmployeeRankingField GetTourEmployeeRankingField(string field)
        {
            // Null, empty or unknown text gives None. Matching ignores case, so "HireDate" and
            // "hiredate" give the same field.
            if (string.IsNullOrEmpty(field)) return TourEmployeeRankingField.None;
            switch (field.ToLower())
            {
                case "agreedate":
                    return TourEmployeeRankingField.EmployeeAgreementDate;
                case "senioritydate":
                    return TourEmployeeRankingField.SeniorityDate;
                case "hiredate":
                    return TourEmployeeRankingField.HireDate;
                case "birthdate":
                    return TourEmployeeRankingField.BirthDate;
                case "employeerank":
                case "emprank":
                    return TourEmployeeRankingField.EmployeeRank;

            }
            return TourEmployeeRankingField.None;
        }
    }
}
