/*
 * Plain class with no table or key attribute. It carries Soll and Ist pairs for month, amount and
 * payment date, along with institute, status, Bereich, Studgangkey and IntWerbe1.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class Umsatz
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
}
