/*
 * Extends MgrEmpListItem with nullable counts and their percentages, overall and per location. The
 * percentages are int, so they hold whole numbers only.
 */
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
    public class MgrEmpListItemCheck : MgrEmpListItem
    {
        public int? Count { get; set; }

        public int? CountPercentage { get; set; }

        public int? LocationCount { get; set; }

        public int? LocationCountPercentage { get; set; }

    }
}
