using TeamWork.Core;

namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// The home page's calendar content for the selected date and view: the items of each kind the
    /// request asked to show.
    /// </summary>
    public class HomeArray
    {
        public List<EmpShift> Schedule { get; set; } = new List<EmpShift>();
    }
}
