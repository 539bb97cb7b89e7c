/*
 * Plain payment row pairing BetragSoll with BetragIst and ZahlDatSoll with ZahlDatIst, plus
 * payment form, invoice and booking data. Every related value is a bare integer, with no
 * navigation properties.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class Zahlung2016
{
    public int Studid { get; set; }

    public string Kurskey { get; set; }

    public decimal? BetragSoll { get; set; }

    public decimal? BetragIst { get; set; }

    public DateTime? ZahlDatSoll { get; set; }

    public DateTime? ZahlDatIst { get; set; }

    public int? ZahlformId { get; set; }

    public int? RechnEmpf { get; set; }

    public int? GebuehrArtId { get; set; }

    public DateTime? RechnDat { get; set; }

    public int ZahlungId { get; set; }

    public int? Adresse { get; set; }

    public bool? Rechnung { get; set; }

    public string RechnungsNr { get; set; }

    public float MwSt { get; set; }

    /// <summary>
    /// Umsatzgebucht and Einganggebucht are non-nullable, so an unset row reads as false for both.
    /// </summary>
    public bool Umsatzgebucht { get; set; }

    public bool Einganggebucht { get; set; }

    public DateTime? FaelligkeitDat { get; set; }

    public int? SepaLastschriftArt { get; set; }
}
