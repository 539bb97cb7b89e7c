/*
 * Extends the shared study-material model with a lecturer's module document: its link id, an
 * optional module Guid and an optional seminar lecturer id.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulDozentDokumenteViewModel : StudienMaterialViewModel
    {
        public Guid? ModuLId { get; set; }

        public int? SeminarDozId { get; set; }
        public int SeminarDozModulDokumentId { get; set; }

        private static readonly string[] sizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

    }
}
