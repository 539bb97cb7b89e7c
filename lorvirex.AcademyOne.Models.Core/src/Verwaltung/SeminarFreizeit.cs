/*
 * Maps a SeminarFreizeit period between the required dates FreizeitVon and FreizeitBis, with a
 * required Bezeichnung and the flag SeminarErlaubt. No other table is linked.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarFreizeit")]
    public class SeminarFreizeit
    {
        [Key]
        public int IDSeminarFreizeit { get; set; }
        public DateTime FreizeitVon { get; set; }
        public DateTime FreizeitBis { get; set; }
        [Required]
        public string Bezeichnung { get; set; } = null!;
        public bool SeminarErlaubt { get; set; }
    }
}
