/*
 * Login form data whose Expires flag chooses the session lifetime.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class LoginViewModel
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public bool Expires { get; set; } = true;
        /// <summary>
        /// Recomputed from UtcNow on each read. Expires true, the default, gives 24 hours ahead;
        /// false gives one month ahead.
        /// </summary>
        public DateTime ExpiringDate => !this.Expires ? DateTime.UtcNow.AddMonths(1) : DateTime.UtcNow.AddHours(24);
    }
}
