/*
 * Has the same fields as Umsatz, with Studid, Land and Haupt added. Like Umsatz it declares no key
 * or table, and Studid is its only non-nullable number.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class UmsatzLand
{
    public int? MonatSoll { get; set; }

    public int? MonatIst { get; set; }

    public int? Institut { get; set; }

    public decimal? BetragSoll { get; set; }

    public decimal? BetragIst { get; set; }

    public DateTime? ZahlDatSoll { get; set; }

    public DateTime? ZahlDatIst { get; set; }

    public string StatusId { get; set; }

    public int? Bereich { get; set; }

    public string Studgangkey { get; set; }

    public int? IntWerbe1 { get; set; }

    public int Studid { get; set; }

    public string Land { get; set; }

    public bool? Haupt { get; set; }
}
