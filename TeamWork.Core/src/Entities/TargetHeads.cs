namespace TeamWork.Core.Entities
{
	/// <summary>
	/// Headcount for one hour: optional target, minimum and maximum, compared with the assigned and
	/// scheduled counts, plus a note.
	/// </summary>
	public class TargetHeads
	{
        public int Hour { get; set; }
		public double? Target { get; set; }
		public double? Min { get; set; }
		public double? Max { get; set; }
		public double Assigned { get; set; }
		public double Scheduled { get; set; }
		public string Note { get; set; }
	}
}
