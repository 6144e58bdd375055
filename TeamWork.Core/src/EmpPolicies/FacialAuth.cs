/*
 * Facial authentication settings: the constructor sets both float thresholds to 90, while the
 * other nullable settings start null.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class FacialAuth : PolicyComponent
    {
        public FacialAuth()
        {
            // A caller can still set either threshold back to null afterwards.
            AuthenticatePercent = 90f; //default to 90
            DetectionConfidence = 90f;  //default to 90
        }

        public int? AuthMode { get; set; }

        public float? AuthenticatePercent { get; set; }

        public float? DetectionConfidence { get; set; }

        public bool? ReportAuthFailure { get; set; }

        public bool? AllowEmpReport { get; set; }

    }
}
