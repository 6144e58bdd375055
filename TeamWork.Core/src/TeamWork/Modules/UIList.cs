using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TeamWork.Modules
{
    /// <summary>
    /// A field whose selectable options are JSON objects, starting with an empty list.
    /// </summary>
    public class UIList : UIItem
    {
        public List<JObject> AvailableList { get; set; }
        public UIList()
        {
            AvailableList = new List<JObject>();
        }

    }
}
