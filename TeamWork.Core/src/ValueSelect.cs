/*
 * Models value expressions as a tree. A ValueSelect names a field through Source, Fetch and
 * FetchName, a literal Value or an Operator, with child Parameters and an optional Where
 * statement. A ValueStatement compares a left and right ValueSelect or holds child Statements
 * under AND, OR or NOT. ValueSort pairs a value with a reverse flag. Both GetText methods render a
 * readable one-line form.
 */
namespace TeamWork.Core
{
    public class ValueSelect
    {
        public string Id { get; set; }

        public string Source { get; set; }

        public string Fetch { get; set; }

        public string FetchName { get; set; }

        public string Select { get; set; }

        public ValueStatement Where { get; set; }

        public string Operator { get; set; }

        public bool IsFunction
        {
            get
            {
                // Case-sensitive match against eight operator names, so "sum" is not counted as a
                // function.
                return (this.Operator == "SUM") || (this.Operator == "COUNT") || (this.Operator == "MIN") || (this.Operator == "MAX")
                      || (this.Operator == "AVG") || (this.Operator == "PROD") || (this.Operator == "NEG") || (this.Operator == "INV");
            }
        }

        public System.Collections.Generic.List<ValueSelect> Parameters { get; set; }

        public string Parameter { get; set; }

        public string Value { get; set; }

        public string GetText()
        {
            // Output always starts with a space. With no Source it is the Operator alone, and with
            // Source "Value" it is the literal Value. Otherwise it is Source.Fetch.FetchName, so
            // Source "Emp", Fetch "Hours" and FetchName "Total" give " Emp.Hours.Total".
            // Parameters and Where are not rendered.
            var expression = " ";
            if (string.IsNullOrEmpty(this.Source))
            {
                expression+= this.Operator;
            }
            else if (this.Source == "Value")
            {
                expression += this.Value;
            }
            else
            {
                expression += this.Source + "." + this.Fetch + "." + this.FetchName;
            }
            return expression;
        }
    }

    public class ValueSort
    {
        public ValueSelect SortValue { get; set; }

        public bool Reverse { get; set; }
    }

    public class ValueStatement
    {
        public string Id { get; set; }

        public ValueSelect LeftValue { get; set; }

        public ValueSelect RightValue { get; set; }

        public string Operator { get; set; }

        public bool IsLogic
        {
            get
            {
                // Case-sensitive; any other operator counts as a comparison for IsEmpty.
                return (this.Operator == "AND") || (this.Operator == "OR") || (this.Operator == "NOT");
            }
        }

        public System.Collections.Generic.List<ValueStatement> Statements { get; set; }

        public bool IsEmpty
        {
            get
            {
                // A comparison with no LeftValue is empty, while a logic statement is never empty
                // here, even with no child Statements.
                return !IsLogic && (LeftValue == null);
            }
        }
        
        public string GetText()
        {
            // Both sides must be non-null. Each side's text starts with a space, so Left " x",
            // Operator "=" and Right " 5" give " x =  5". Child Statements are not rendered.
            return LeftValue.GetText() + " " + Operator + " " + RightValue.GetText();
        }
    }
}
