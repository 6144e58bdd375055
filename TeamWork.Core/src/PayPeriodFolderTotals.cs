/*
 * Builds a tree of pay-period figures. Each folder node holds leaf PayPeriodTotal records in
 * Totals and child folders in Subfolders, and both kinds are exposed through IPayPeriodTotal.
 * Every numeric property is worked out on each read: it sums the folder's own leaves, then
 * recurses into each subfolder, so a root reports its whole subtree. No numeric result is cached,
 * so a change to a leaf or a new child shows up on the next read. Subfolders must form a true
 * tree; a folder reachable from itself would recurse until the stack overflows.
 */
namespace TeamWork.Core
{
    public class PayPeriodFolderTotals : IPayPeriodTotal
    {
        /// <summary>
        /// Cache for FoldersAndAccounts. It is filled on the first read and never cleared or
        /// rebuilt afterwards.
        /// </summary>
        private List<IPayPeriodTotal> _list;

        /// <summary>
        /// Child folders, folded in recursively by every aggregate property. These are public
        /// fields that start out empty, so the sums never meet a null list unless a caller assigns
        /// one.
        /// </summary>
        public List<PayPeriodFolderTotals> Subfolders = new List<PayPeriodFolderTotals>();
        public List<PayPeriodTotal> Totals = new List<PayPeriodTotal>();
        /// <summary>
        /// Approval records for this folder. The Approved count below is taken from the leaf totals
        /// and subfolders, not from this list.
        /// </summary>
        public List<PayPeriodApproved> Approvals = new List<PayPeriodApproved>();
        public bool Processed = false;

        public PayPeriodFolderTotals() { }

        /// <summary>
        /// Sets only identity and placement. Every aggregate depends only on what is later put into
        /// Subfolders and Totals.
        /// </summary>
        public PayPeriodFolderTotals(int id, string name, int? parentId, string path)
        {
            this.Id = id;
            this.Name = name;
            this.ParentId = parentId;
            this.FolderPath = path;
        }

        public List<IPayPeriodTotal> FoldersAndAccounts
        {
            get
            {
                // The combined list is taken as a snapshot on first access, subfolders first and
                // then leaf totals. Items added to either list afterwards do not appear here,
                // though the aggregate properties still count them. Example: a first read with one
                // subfolder and two totals gives three items; adding a third total later still
                // leaves three.
                if (_list == null)
                {
                    _list = new List<IPayPeriodTotal>();
                    foreach (IPayPeriodTotal total in Subfolders)
                    {
                        _list.Add(total);
                    }
                    foreach (IPayPeriodTotal total in Totals)
                    {
                        _list.Add(total);
                    }
                }

                return _list;
            }
        }

        /// <summary>
        /// Always false for a folder. PayPeriodTotal sets Location to true in its three-argument
        /// constructor, so callers walking FoldersAndAccounts can tell folders from leaf records.
        /// </summary>
        public bool Location
        {
            get
            {
                return false;
            }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public int? ParentId { get; set; }

        public string FolderPath { get; set; }

        /// <summary>
        /// Every aggregate below follows this pattern: add the folder's own leaf values, then each
        /// subfolder's value, which recurses in turn. Example: leaves with Approved 3 and 2, plus
        /// one subfolder holding a single leaf with 4, give 9. An empty folder gives 0.
        /// </summary>
        public int Approved
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Approved;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Approved;
                }
                return count;
            }
        }

        /// <summary>
        /// Summed as double, Totals first and then Subfolders. Floating-point rounding depends on
        /// that order, so a sum built in another order can differ in the last digits.
        /// </summary>
        public double BillableHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.BillableHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.BillableHours;
                }
                return count;
            }
        }

        /// <summary>
        /// Adds the per-leaf employee counts as they are given. A person counted by two leaves is
        /// counted twice here.
        /// </summary>
        public int Employees
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Employees;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Employees;
                }
                return count;
            }
        }

        /// <summary>
        /// LeaveHours and UnpaidLeaveHours are summed independently; no relation between the two is
        /// checked or enforced here.
        /// </summary>
        public double LeaveHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.LeaveHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.LeaveHours;
                }
                return count;
            }
        }

        public double UnpaidLeaveHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.UnpaidLeaveHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.UnpaidLeaveHours;
                }
                return count;
            }
        }

        /// <summary>
        /// Locked and EnterpriseLocked are separate counts. Each is summed straight from leaves and
        /// subfolders, and neither one implies the other.
        /// </summary>
        public int Locked
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Locked;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Locked;
                }
                return count;
            }
        }

        /// <summary>
        /// Each read walks the whole subtree again. A caller reading many aggregates from a large
        /// tree repeats the full walk once per property.
        /// </summary>
        public int Voids
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Voids;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Voids;
                }
                return count;
            }
        }

        /// <summary>
        /// Open, like every count here, is a plain int sum. A folder that has only subfolders still
        /// reports the sum of their leaves.
        /// </summary>
        public int Open
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Open;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Open;
                }
                return count;
            }
        }

        /// <summary>
        /// Errors adds each leaf's own error count; nothing at folder level adds errors of its own.
        /// </summary>
        public int Errors
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Errors;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Errors;
                }
                return count;
            }
        }

        public int EnterpriseLocked
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.EnterpriseLocked;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.EnterpriseLocked;
                }
                return count;
            }
        }

        /// <summary>
        /// PaidHours and UnpaidHours are summed separately. TotalHours is summed from each leaf's
        /// own value, not added up from these two.
        /// </summary>
        public double PaidHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.PaidHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.PaidHours;
                }
                return count;

            }
        }
        public double UnpaidHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.UnpaidHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.UnpaidHours;
                }
                return count;
            }
        }

        /// <summary>
        /// Entries is summed as int, like the other counts, from the leaves and then the
        /// subfolders.
        /// </summary>
        public int Entries
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.Entries;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.Entries;
                }
                return count;
            }
        }

        /// <summary>
        /// TotalHours is a double, so it carries the same order-dependent rounding noted for
        /// BillableHours.
        /// </summary>
        public double TotalHours
        {
            get
            {
                double count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.TotalHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.TotalHours;
                }
                return count;
            }
        }

        /// <summary>
        /// CalcedCount is the only int among the Calced figures; it counts items rather than
        /// summing hours.
        /// </summary>
        public int CalcedCount
        {
            get
            {
                int count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedCount;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedCount;
                }
                return count;
            }
        }

        /// <summary>
        /// The Calced hour sums use decimal, so a folder total is the exact sum of its leaf values,
        /// unlike the double hours above. Example: leaves of 0.1 and 0.2 give exactly 0.3.
        /// </summary>
        public decimal CalcedRegularHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedRegularHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedRegularHours;
                }
                return count;
            }
        }

        public decimal CalcedOverTimeHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedOverTimeHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedOverTimeHours;
                }
                return count;
            }
        }

        public decimal CalcedPremiumHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedPremiumHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedPremiumHours;
                }
                return count;
            }
        }

        /// <summary>
        /// CalcedLeaveHours and CalcedHolidayHours are separate decimal sums; neither one folds
        /// into the other at folder level.
        /// </summary>
        public decimal CalcedLeaveHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedLeaveHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedLeaveHours;
                }
                return count;
            }
        }

        public decimal CalcedHolidayHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedHolidayHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedHolidayHours;
                }
                return count;
            }
        }

        public decimal CalcedUnPaidHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedUnPaidHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedUnPaidHours;
                }
                return count;
            }
        }

        /// <summary>
        /// CalcedBreakHours and CalcedRestBreakHours are summed on their own and are not taken away
        /// from any other total here.
        /// </summary>
        public decimal CalcedBreakHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedBreakHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedBreakHours;
                }
                return count;
            }
        }

        public decimal CalcedRestBreakHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedRestBreakHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedRestBreakHours;
                }
                return count;
            }
        }

        /// <summary>
        /// Summed from each leaf's own CalcedTotalHours, not rebuilt from the regular, overtime,
        /// premium, leave and other Calced parts. It equals their sum only if every leaf keeps it
        /// that way.
        /// </summary>
        public decimal CalcedTotalHours
        {
            get
            {
                decimal count = 0;
                foreach (PayPeriodTotal total in Totals)
                {
                    count += total.CalcedTotalHours;
                }
                foreach (PayPeriodFolderTotals total in Subfolders)
                {
                    count += total.CalcedTotalHours;
                }
                return count;
            }
        }
    }
}
