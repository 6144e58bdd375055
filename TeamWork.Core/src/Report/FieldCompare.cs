/*
 * Describes one report filter condition: a key, a name and a display text, a comparison operator
 * and the value text to compare against. ValueList reads Value as a comma-separated list and
 * writes a list back into Value in the same form. Operation converts between the
 * ComparisonOperator enum and its SQL operator text.
 */
namespace TeamWork.Core.Report
{
    using System.Collections.Generic;

    public class FieldCompare
    {
        public FieldCompare(string key, string name, string value = null)
        {
            Key = key;
            Name = name;
            Value = value;
        }

        public string Key { get; set; }

        public string Name { get; set; }

        public string Display { get; set; }

        public string Value { get; set; }

        public List<string> ValueList
        {
            get
            {
                // Splits on commas before trimming, so a truly empty piece such as the middle of
                // "a,,b" is dropped, but a blank-only piece stays as an empty string: "a, ,b"
                // gives "a", "" and "b". A null or empty Value gives an empty list, never null.
                // Each read builds a new list, so changing that list does not change Value.
                var list = new List<string>();
                if (string.IsNullOrEmpty(Value))
                    return list;

                var split = Value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in split)
                {
                    list.Add(item.Trim());
                }

                return list;
            }

            set
            {
                // Skips only items that are exactly "" and trims the others, so ["a"," ","b"] is
                // stored as "a,,b", which the getter then reads back as just "a" and "b". The list
                // and each of its items must be non-null. An empty list sets Value to "".
                var csv = "";
                foreach (var item in value)
                {
                    if (item != "")
                    {
                        if (csv != "")
                        {
                            csv += ",";
                        }
                        csv += item.Trim();
                    }
                }
                Value = csv;
            }
        }

        public ComparisonOperator Operator { get; set; }

        public string Operation
        {
            get
            {
                // Gives the SQL text for the ten known operators and null for any other enum
                // value.
                switch (Operator)
                {
                    case ComparisonOperator.EQ:
                        return "=";
                    case ComparisonOperator.NE:
                        return "<>";
                    case ComparisonOperator.GT:
                        return ">";
                    case ComparisonOperator.GTE:
                        return ">=";
                    case ComparisonOperator.LT:
                        return "<";
                    case ComparisonOperator.LTE:
                        return "<=";
                    case ComparisonOperator.LIKE:
                        return "LIKE";
                    case ComparisonOperator.NOTLIKE:
                        return "NOT LIKE";
                    case ComparisonOperator.IN:
                        return "IN";
                    case ComparisonOperator.NOTIN:
                        return "NOT IN";
                }
                return null;
            }
            set
            {
                // Matching is case-insensitive through ToUpper, so "like" and "not in" work; "=="
                // and "===" also map to EQ, and "!=" maps to NE. Null, empty or unrecognised text,
                // such as "NOT  LIKE" with two spaces, leaves Operator unchanged and does not
                // throw.
                if (!string.IsNullOrEmpty(value))
                {
                    switch (value.ToUpper())
                    {
                        case "=":
                        case "==":
                        case "===":
                            Operator = ComparisonOperator.EQ; break;
                        case "<>":
                        case "!=":
                            Operator = ComparisonOperator.NE; break;
                        case ">":
                            Operator = ComparisonOperator.GT; break;
                        case ">=":
                            Operator = ComparisonOperator.GTE; break;
                        case "<":
                            Operator = ComparisonOperator.LT; break;
                        case "<=":
                            Operator = ComparisonOperator.LTE; break;
                        case "LIKE":
                            Operator = ComparisonOperator.LIKE; break;
                        case "NOT LIKE":
                            Operator = ComparisonOperator.NOTLIKE; break;
                        case "IN":
                            Operator = ComparisonOperator.IN; break;
                        case "NOT IN":
                            Operator = ComparisonOperator.NOTIN; break;
                    }
                }
            }
        }
    }
}
