/*
 * Flat record of an open payment item that combines amounts, due and invoice dates, fee and
 * payment form ids and VAT with the payer's name, postal address and several further date columns.
 * Unlike the other classes here, it has no table, key or relationship attributes. EF's naming
 * convention only picks Id or OffenePostenId as the key, so ZahlungId is not chosen as the key by
 * convention.
 */
using lorvirex.AcademyOne.Models.Core;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class OffenePosten
{

    public int ZahlungId { get; set; }

    public int Studid { get; set; }

    public string? Kurskey { get; set; }

    public decimal? Offpost { get; set; }

    public DateTime? ZahlDatSoll { get; set; }

    public int? Adresse { get; set; }

    public DateTime? RechnDat { get; set; }

    public string? RechnungsNr { get; set; }

    public bool? Rechnung { get; set; }

    public int? Institut { get; set; }

    public int? ZahlformId { get; set; }

    public int? GebuehrArtId { get; set; }

    /// <summary>
    /// MwSt is a float while the amounts are decimal, so any arithmetic that mixes them needs an
    /// explicit cast.
    /// </summary>
    public float MwSt { get; set; }

    public int Lcid { get; set; }

    /// <summary>
    /// BetragSoll and BetragIst are both nullable, so a difference computed from them is null if
    /// either one is missing.
    /// </summary>
    public decimal? BetragSoll { get; set; }

    public decimal? BetragIst { get; set; }

    public string? Anrede { get; set; }

    public string? Nachname { get; set; }

    public string? Vorname { get; set; }

    public string? Firma1 { get; set; }

    public string? Strasse { get; set; }

    public string? Ort { get; set; }

    public string? Land { get; set; }

    public string? Firma2 { get; set; }

    public string? Plz { get; set; }

    public DateTime? Zedatum { get; set; }

    public DateTime? Madatum { get; set; }

    public DateTime? Lmdatum { get; set; }

    public DateTime? Radatum { get; set; }

    public bool? Mahnsonderfall { get; set; }

    public DateTime? Vstoppdatum { get; set; }

    public string? Studgangbez { get; set; }

    public string? StatusId { get; set; }

    public int? Rolle { get; set; }

    public int? Pid { get; set; }

    public DateTime? ErstesSaeumnis { get; set; }
}
