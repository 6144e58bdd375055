using TeamApp.Models.Enums;

namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// The outcome of a call as the pages show it: whether it worked, a message and its kind.
    /// </summary>
    public class Feedback
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public FeedbackType Type { get; set; }

        public Feedback OK(string message)
        {
            Success = true;
            Message = message;
            Type = FeedbackType.Success;
            return this;
        }

        public Feedback WARNING(string message)
        {
            Success = false;
            Message = message;
            Type = FeedbackType.Warning;
            return this;
        }
    }

    /// <summary>
    /// A Feedback that carries the data the call returned.
    /// </summary>
    public class Feedback<T> : Feedback
    {
        public T Data { get; set; }
        public int Count { get; set; }

        public Feedback<T> OK(T data, string message)
        {
            OK(message);
            Data = data;
            return this;
        }

        public Feedback<T> ERROR(T data, string message)
        {
            Success = false;
            Message = message;
            Type = FeedbackType.Error;
            Data = data;
            return this;
        }
    }
}
