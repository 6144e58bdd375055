/*
 * A named pass/fail result with a message. Success reads and writes Fail inverted, so a new check
 * starts as a success.
 */
namespace TeamWork.Core.Models
{
    public class BaseCheck
    {
        public string Title { get; set; }

        public bool Fail { get; set; }

        public bool Success { get { return !Fail; } set { Fail = !value; } }

        public string Message { get; set; }
    }
}
