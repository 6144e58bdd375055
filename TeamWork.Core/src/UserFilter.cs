/*
 * Holds optional criteria for selecting users by enterprise, business, enabled state, last-name
 * text and id lists. Udfs starts as an empty dictionary.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class UserFilter
    {
        public int? EnterpriseId { get; set; }

        public int? BusinessId { get; set; }

        public bool? IsEnabled { get; set; }

        public string LastNameLike { get; set; }

        public IList<int> UserIdList { get; set; }

        public IList<int> BusinessIdList { get; set; }

        public IDictionary<int, string> Udfs = new Dictionary<int, string>();
    }
}
