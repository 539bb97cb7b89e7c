/*
 * Holds one row of an exam fee: student id, course key, name, exam date, optional amount and due
 * date, and an error message with a numeric type. Adresse starts as an empty string rather than
 * null.
 */
using System;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Automation

{
    public class PruefungsGebuehrViewModel

    {

        public int Id { get; set; }

        public int STUDID { get; set; }

        public string KURSKEY { get; set; }

        public string Name { get; set; }

        public DateTime? PruefungsDatum { get; set; }

        public string Adresse { get; set; } = string.Empty;

        public decimal? Forderung { get; set; }

        public DateTime? Faelligkeit { get; set; }

        public string? Error { get; set; }

        public int ErrorTyp { get; set; }



    }

}
