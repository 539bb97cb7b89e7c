/*
 * Carries flat per-student course start data: program name, area, location, maximum participants,
 * month, start date, institute and country. No key, table or index attribute appears on the class
 * itself.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class StudentKursBeginn
{
    public string Studgangbez { get; set; }

    public string Bereich { get; set; }

    public string Standort { get; set; }

    public int? MaxTeilnehmer { get; set; }

    public string Monat { get; set; }

    public int Studid { get; set; }

    public DateTime? Beginn { get; set; }

    public int? Institutid { get; set; }

    public string Land { get; set; }
}
