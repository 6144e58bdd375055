namespace  TeamWork.Core
{
    // The key is for the text they store in custom source.
    // The expression is the Lodash expression from teamwork.

    public class ExpItem
    {
        /// <summary>
        /// Text stored in the custom source.
        /// </summary>
        public string Key { get; set; }
        public string Expression { get; set; }
    }
}
