/*
 * Extends the shared study-material model with course-document fields: optional ids, a type name,
 * a validity range Von to Bis, download state flags and a playback position.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class DokumenteViewModel : StudienMaterialViewModel
    {
        public int? KursDokumentId { get; set; }
        public string DokumentenTypName { get; set; }
        public System.DateTime Bis { get; set; }
        public System.DateTime Von { get; set; }

        public bool IsDownloading { get; set; } 
        public bool Downloaded { get; set; } 

        public int? VarianteId { get; set; }
        public int? StudiumDokumentId { get; set; }
        public int? LehreinheitId { get; set; }
        /// <summary>
        /// Nullable, so a document with no stored position can be told apart from one at zero.
        /// </summary>
        public TimeSpan? DokumentPosition { get; set; }
        
    }
}
