/*
 * Carries a stored upload's bytes and file name, its signature box, and the name fields of the BP
 * side and the TN side, so one object can fill a document.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerOffenerVertragDokumentViewModel
    {
        public int StudentVoraussetzungenUploadId { get; set; }
        public string? FileName { get; set; }
        public string? SignatureBox { get; set; }
        public byte[]? Data { get; set; }
        public string? BPVorname { get; set; }
        public string? BPNachname { get; set; }
        public string? BPAnrede { get; set; }
        public string? BPFirma { get; set; }

        public string? TNVorname { get; set; }
        public string? TNNachname { get; set; }
        public string? TNAnrede { get; set; }
    }
}
