/*
 * Extends Schedule with swap and compliance settings, a chosen budget, labor pool ids, and the
 * labor pool and budget lists to pick from.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ScheduleSettings: Schedule
    {
        public short AllowSwap { get; set; }
        public bool EnforceCompliance { get; set; }

        public int? BudgetId { get; set; }
        public  List<int> LaborPoolIds { get; set; }

        public List<BaseItem> LaborPools { get; set; }
        public List<BaseItem> Budgets { get; set; }
        public bool AddPlans { get; set; }
    }
}
