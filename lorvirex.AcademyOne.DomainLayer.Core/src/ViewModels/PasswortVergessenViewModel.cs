/*
 * Input of a password reset request: an e-mail address and a username.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class PasswortVergessenViewModel
    {
        public string EMail { get; set; }
        public string Username { get; set; }
    }
}
