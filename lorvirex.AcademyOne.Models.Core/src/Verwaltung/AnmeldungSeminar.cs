/*
 * Mirrors the columns of Anmeldung_Seminar without table, key, length or relationship attributes,
 * so any EF Core mapping rests on conventions, under which the property Id becomes the key; unlike
 * Anmeldung_Seminar it has no Anmeldung collection.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungSeminar
    {
        public int Id { get; set; }
        public string Studgangkey { get; set; }
        public DateTime? DatumVon { get; set; }
        public DateTime? DatumBis { get; set; }
        public string Ort { get; set; }
        public int? Land { get; set; }

        public virtual Laender LandNavigation { get; set; }
        public virtual TemplateStudiengang StudgangkeyNavigation { get; set; }
    }
}
