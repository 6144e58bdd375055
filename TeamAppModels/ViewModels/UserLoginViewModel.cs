/*
 * Holds the four sign-in fields as strings; each Required attribute fails validation on null,
 * empty or whitespace-only input with its own message.
 */
using System.ComponentModel.DataAnnotations;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// What the employee types on the sign-in form.
    /// </summary>
    public class UserLoginViewModel
    {
        [Required(ErrorMessage = "The Server Key is required.")]
        public string ServerKey { get; set; }

        [Required(ErrorMessage = "The Company/Location Code is required.")]
        public string CompanyLocationCode { get; set; }

        [Required(ErrorMessage = "The Username is required.")]
        public string Username { get; set; }

        /// <summary>
        /// Program.cs registers this model as a singleton, so all tabs share one instance.
        /// </summary>
        [Required(ErrorMessage = "The Password is required.")]
        public string Password { get; set; }
    }
}
