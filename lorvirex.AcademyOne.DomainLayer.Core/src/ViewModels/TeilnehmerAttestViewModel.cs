/*
 * Describes one attest entry of a participant for a learning objective, with status, remark and
 * value. The files uploaded for it are kept as separate upload records.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerAttestViewModel
    {
        public int? Studid { get; set; }
        public string? Kurskey { get; set; }
        /// <summary>
        /// These text fields default to empty strings, so readers get "" rather than null when
        /// nothing was set.
        /// </summary>
        public string Typ { get; set; } = "";
        public int? TeilnehmerDokumenteId { get; set; }
        public DateTime? UploadDatum { get; set; }
        public int? ValueAsInt { get; set; }
        public string Value { get; set; } = "";
        public string Lernzielname { get; set; } = "";
        public string Status { get; set; } = "";
        public string Bemerkung { get; set; } = "";
        public string? FileName { get; set; }
        /// <summary>
        /// Starts as an empty list, so uploads can be added without a null check.
        /// </summary>
        public List<TeilnehmerAttestUploadViewModel> Uploads { get; set; } = new List<TeilnehmerAttestUploadViewModel>();
    }

    public class TeilnehmerAttestUploadViewModel
    {
        public int? TeilnehmerDokumenteUploadId { get; set; }
        public string FileName { get; set; } = "";
        public string Path { get; set; } = "";
    }
}
