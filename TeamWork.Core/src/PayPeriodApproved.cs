namespace TeamWork.Core
{
    public class PayPeriodApproved
    {
        public PayPeriodApproved()
        {
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public PayPeriodApproved(int folderId, int? userId, string name, DateTime? date, bool approved, int id)
        {
            this.Name = name;
            this.Date = date;
            this.Approved = approved;
            this.UserId = userId;
            this.FolderId = folderId;
            this.Id = id;
        }

        /// <summary>
        /// Employee ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Pay Period Folder Id
        /// </summary>
        public int FolderId { get; set; }

        public int? UserId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// An employee's hold date.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// An employee's hold status, which is an enum compared with a date as well.
        /// </summary>
        public bool Approved { get; protected set; }
    }
}
