/*
 * Collects a trainee's stored data: personal and contact fields, application texts, ids of related
 * lookups, an optional picture, and lists of uploads, activities, training, experience and postal
 * areas. Every list starts empty, so callers can add to it without a null check. VollerName is
 * derived on each read.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{

    public class AzubiViewModel

    {

        public int AzubiId { get; set; }

        public string? Anrede { get; set; }

        /// <summary>
        /// Bild holds raw picture bytes and ContentType is kept beside it; nothing here checks that
        /// the two match.
        /// </summary>
        public byte[]? Bild { get; set; }

        public string? ContentType { get; set; }

        public string Vorname { get; set; }

        public string Name { get; set; }

        public string PLZ { get; set; }

        public string Ort { get; set; }

        public string Strasse { get; set; }

        public string Telefon { get; set; }

        public string EMail { get; set; }

        /// <summary>
        /// Schulabschluss is text here, while the school step stores it as an int? id.
        /// </summary>
        public string? Schulabschluss { get; set; }

        public DateTime? WunschStartDatum { get; set; }

        public DateTime? GeburtsDatum { get; set; }

        public int? StandortID { get; set; }

        public string Mobilnummer { get; set; }

        public string Bewerbungstext { get; set; }

        public bool Deutschlandweit { get; set; }

        public int? BetriebsartId { get; set; }

        public int? KontaktartId { get; set; }

        public int? LandID { get; set; }

        public string Motivation { get; set; }

        public string Berufserfahrung { get; set; }

        public string? Bemerkung { get; set; }

        public int? WerbeartId { get; set; }

        public int? AnredeId { get; set; }

        /// <summary>
        /// Uses the same joining as the personal step, so missing parts leave their spaces: only
        /// Name "B" gives "  B".
        /// </summary>
        public string VollerName

        {

            get

            {

                return $"{Anrede ?? ""} {Vorname ?? ""} {Name ?? ""}";

            }



        }



        /// <summary>
        /// Uploads and UploadDetails, and PLZGebiete and PlzGebieteDetails, are separate lists;
        /// nothing here keeps them in step.
        /// </summary>
        public List<AzubiUploadViewModel> Uploads { get; set; } = new List<AzubiUploadViewModel>();

        public List<AzubiTaetigkeitDetailViewModel> TaetigkeitenDetails { get; set; } = new List<AzubiTaetigkeitDetailViewModel>();

        public List<AzubiAusbildungDetailViewModel> AusbildungenDetails { get; set; } = new List<AzubiAusbildungDetailViewModel>();

        public List<AzubiRegistrierungPLZGebietViewModel> PLZGebiete { get; set; } = new List<AzubiRegistrierungPLZGebietViewModel>();

        public List<AzubiBerufserfahrungDetailViewModel> BerufserfahrungDetails {  get; set; } = new List<AzubiBerufserfahrungDetailViewModel>();

        public List<AzubiPlzGebieteDetailsViewModel> PlzGebieteDetails { get; set; } = new List<AzubiPlzGebieteDetailsViewModel>();

        public List<AzubiUploadDetailViewModel> UploadDetails {  get; set; } = new List<AzubiUploadDetailViewModel>();

    }

}
