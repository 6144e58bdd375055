using TeamWork.Core.Interface;

namespace TeamWork.Core.Models
{
    /// <summary>
    /// Used to compare two list of objects with different lengths
    /// </summary>
    /// <typeparam name="T">Type of object original list contains</typeparam>
    /// <typeparam name="P">Type of object that the changed list contains</typeparam>
    public class ListCompare<T, P>
    {
        /// <summary>
        /// Used to compare two list of objects with the supplied Interface
        /// </summary>
        /// <param name="original">Original object and attribute list</param>
        /// <param name="changed">Updated objects and attributes list</param>
        /// <param name="comparer">Interface that is used to compare the objects in the two lists</param>
        /// <param name="allEqual">True if we should be conservative, that it should look past first match and ensure that comparer is unique and their is only one match</param>
        /// <returns>Compare Results of the lists that give what is changed, unchanged, added or deleted</returns>
        public CompareResult<T, P> Compare(IList<T> original, IList<P> changed, ICompareEqual<T, P> comparer, bool allEqual)
        {
            // Wraps the comparer's methods in delegates so there is one matching routine for both
            // call styles.
            Func<T, P, bool> ide = new Func<T, P, bool>((orig, id) => { return comparer.IdEqual(orig, id); });
            Func<T, P, bool> ch = new Func<T, P, bool>((orig, id) => { return comparer.Changed(orig, id); });

            return Compare(original, changed, ide, ch, allEqual);
        }

        /// <summary>
        /// This method changes the caller's original list: every matched item is removed, and
        /// whatever is left is reported as Deleted. Pass a copy if the list is still needed.
        /// </summary>
        public CompareResult<T, P> Compare(IList<T> original, IList<P> changed, Func<T, P, bool> isEqual, Func<T, P, bool> isChanged, bool allEqual)
        {
            CompareResult<T, P> result = new CompareResult<T, P>();
            // Both loops walk backward. Because of this, RemoveAt(j) never shifts an index that is
            // still to be visited, and the results come out in reverse order.
            for (int i = changed.Count - 1; i >= 0; i--)
            {
                bool found = false;
                for (int j = original.Count - 1; j >= 0; j--)
                {
                    // When allEqual is false, only the last matching original is used per changed
                    // item. When it is true, every match is recorded and removed.
                    if (isEqual(original[j], changed[i]))
                    {
                        //we have a match ok nothing to do now, to remove item to keep from finding it again
                        found = true;
                        if (isChanged(original[j], changed[i]))
                            result.Changed.Add(new Pair<T, P>(original[j], changed[i]));
                        else
                            result.Unchanged.Add(original[j]);

                        // The match is removed so that a later changed item cannot pair with the
                        // same original again.
                        original.RemoveAt(j);
                        if (!allEqual)
                            break;
                    }
                }

                //one not found so lets add it to the added list
                if (!found)
                    result.Added.Add(changed[i]);
            }

            ((List<T>)result.Deleted).AddRange(original);

            return result;
        }
    }

    /// <summary>
    /// Uses the same matching rules as ListCompare.Compare, including removing matched items from
    /// the caller's original list.
    /// </summary>
    public abstract class ListComparer<T, P> : ICompareList<T, P>, ICompareEqual<T, P>
    {
        public abstract bool Changed(T original, P update);

        public abstract bool IdEqual(T original, P update);

        /// <summary>
        /// The result is reverse-ordered and original is emptied of matches. allEqual has the same
        /// meaning as in ListCompare.
        /// </summary>
        public CompareResult<T,P> Compare(IList<T> original, IList<P> changed, bool allEqual)
        {
            CompareResult<T, P> result = new CompareResult<T, P>();
            for (int i = changed.Count - 1; i >= 0; i--)
            {
                bool found = false;
                for (int j = original.Count - 1; j >= 0; j--)
                {
                    if (IdEqual(original[j], changed[i]))
                    {
                        //we have a match ok nothing to do now, to remove item to keep from finding it again
                        found = true;
                        if (Changed(original[j], changed[i]))
                            result.Changed.Add(new Pair<T, P>(original[j], changed[i]));
                        else
                            result.Unchanged.Add(original[j]);

                        original.RemoveAt(j);
                        if (!allEqual)
                            break;
                    }
                }

                //one not found so lets add it to the added list
                if (!found)
                    result.Added.Add(changed[i]);
            }

            ((List<T>)result.Deleted).AddRange(original);

            return result;
        }
    }

    /// <summary>
    /// Used for generic collections that need to be compared with origininal
    /// </summary>
    /// <typeparam name="T">Type for original</typeparam>
    /// <typeparam name="P">Type for changed</typeparam>
    public class Pair<T, P>
    {
        /// <summary>
        /// Holds the original item beside its changed version.
        /// </summary>
        public Pair(T original, P changed)
        {
            Original = original;
            Changed = changed;
        }

        public T Original { get; set; }

        public P Changed { get; set; }
    }

    /// <summary>
    /// TemplateIds and Results are not created here and may be null.
    /// </summary>
    public class HeadcountOptimize
    {
        public int PlanId { get; set; }

        public int BusinessId { get; set; }

        public DateTime? From { get; set; }

        public string Name { get; set; }

        public List<int> TemplateIds { get; set; }

        /// <summary>
        /// Strings are json objects for TemplateRulesById, TemplateSummary Models
        /// </summary>
        public List<string> Results { get; set; }
    }
}
