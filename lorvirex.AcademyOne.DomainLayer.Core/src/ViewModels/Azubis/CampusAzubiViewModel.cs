/*
 * Holds a trainee's id, e-mail, names, token and session id. Every text field is nullable, so a
 * partly filled instance can be built.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class CampusAzubiViewModel

    {

        public int Id { get; set; }

        public string? Email { get; set; }

        public string? Vorname { get; set; }

        public string? Nachname { get; set; }

        public string? Token { get; set; }

        public string? SessionId { get; set; }

    }

}
