/*
 * Holds one row of a grade entry: student id, course key, names, an optional grade, and an error
 * message with a numeric error type that defaults to zero.
 */
using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Automation

{
    public class NotenEintragungViewModel

    {

        public int Id { get; set; }

        public int STUDID { get; set; }

        public string KURSKEY { get; set; }

        public string Name { get; set; }

        public string KlausurName { get; set; }

        public int? Bewertung { get; set; }

        public string? Error { get; set; }

        public int ErrorTyp { get; set; }



    }

}
