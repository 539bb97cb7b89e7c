/*
 * Carries one registration against a contingent: the person's name, birth date and e-mail, an
 * optional Unternehmen number, a seminar unit or module ID, the STUDGANGKEY and three flags, all
 * as plain settable properties.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class LandazaKontingentAnmeldungViewModel
    {
        public int? Anrede { get; set; }

        public string Name { get; set; }

        public string Vorname { get; set; }

        public DateTime? GebDat { get; set; }

        public string EMail { get; set; }

        public int? Unternehmen { get; set; }

        public int? SeminarEinheitId { get; set; }

        public Guid? ModulId { get; set; }

        public bool UseOutlets { get; set; }

        public bool IsAufzeichnung { get; set; }

        public bool IsAutoFreigabe { get; set; }

        public string STUDGANGKEY { get; set; }
    }
}
