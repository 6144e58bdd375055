/*
 * Adds an integer Count to BaseItem's Id and Title.
 */
namespace TeamWork.Core
{
    public class BaseItemCount : BaseItem
    {
        public int Count { get; set; }
    }
}
