namespace TeamApp.Models
{
    /// <summary>
    /// The outcome of a service call together with its model.
    /// </summary>
    public class ServiceResult<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Model { get; set; }
    }

    public static class ServiceResponse<T>
    {
        public static ServiceResult<T> OK(T model) =>
            new() { Success = true, Model = model };

        public static ServiceResult<T> Error(T model, string message) =>
            new() { Success = false, Model = model, Message = message };
    }
}
