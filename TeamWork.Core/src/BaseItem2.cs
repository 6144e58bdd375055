/*
 * Extends BaseItem with a unique id string, a client group id and title, and a list of ClientStyle
 * entries.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class BaseItem2 : BaseItem
    {
        public string UniqueId { get; set; }
        // Client Group
        public int GroupId { get; set; }
        public string GroupTitle { get; set; }
        public IList<ClientStyle> Styles { get; set; }
    }
}
