/*
 * Holds one attendance item on top of BaseItem: a message, an external id, a crew, a count, points
 * and a list of client styles.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class Attend : BaseItem
    {
        public string? Message { get; set; }

        public string? ExternalId { get; set; }

        public string? Crew { get; set; }

        public int Count { get; set; }

        public decimal Points { get; set; }

        public IList<ClientStyle> Styles { get; set; }
    }
}
