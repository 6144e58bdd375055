namespace TeamWork.Core.Models
{
    /// <summary>
    /// This is used to tell you how the two objects compare
    /// </summary>
    /// <typeparam name="T">The attributes of the object that are unchanged</typeparam>
    /// <typeparam name="P">The attributes of the object when you provided changes</typeparam>
    public class CompareResult<T, P>
    {
        /// <summary>
        /// Every list is created here. The lists in a new result are never null, which lets callers
        /// add to them right away.
        /// </summary>
        public CompareResult()
        {
            Added = new List<P>();
            Deleted = new List<T>();
            Changed = new List<Pair<T,P>>();
            Unchanged = new List<T>();
        }

        /// <summary>
        /// List of new objects that were not found when comparing the two lists
        /// </summary>
        public IList<P> Added { get; set; } 

        /// <summary>
        /// List of objects from the parameter original that weren't found in changed list
        /// </summary>
        public IList<T> Deleted { get; set; } 

        /// <summary>
        /// List of objects that were found to have changed
        /// </summary>
        public IList<Pair<T,P>> Changed { get; set; } 

        /// <summary>
        /// List of objects that were the same
        /// </summary>
        public IList<T> Unchanged { get; set; } 
    }
}
