/*
 * Validates the personal step and joins Anrede, first name and last name into one string.
 */
using System;

using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{

    public class AzubiRegistrierungStammdatenViewModel

    {

        public string? Anrede { get; set; }



        [Required(ErrorMessage = "Bitte gib Deinen Vornamen ein")]

        public string Vorname { get; set; }



        [Required(ErrorMessage = "Bitte gib Deinen Nachnamen ein")]

        public string Name { get; set; }



        [Required(ErrorMessage = "Bitte gib Dein Geburtsdatum ein")]

        public DateTime? GeburtsDatum { get; set; }



        [Required(ErrorMessage = "Bitte gib Deine Anrede ein")]

        public int? AnredeId { get; set; }



        public string VollerName

        {

            get

            {

                // Null parts become empty but the separating spaces stay, so Anrede null, Vorname
                // "A" and Name "B" yield " A B". AnredeId is not used here.
                return $"{Anrede ?? ""} {Vorname ?? ""} {Name ?? ""}";

            }



        }

    }

}
