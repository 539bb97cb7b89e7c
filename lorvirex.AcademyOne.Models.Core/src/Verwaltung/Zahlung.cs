/*
 * EF Core entity for table Zahlung: one payment for a student's course, linked to StudentKur
 * through the composite STUDID plus KURSKEY, with optional links to fee kind, payment form,
 * address and seminar booking. Besides amounts, dates and booking flags it holds collections of
 * partial payments, remarks, account movements, documents and ZahlungRL rows, and OffenerBetrag
 * derives the open amount from the amounts and the loaded partial payments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Zahlung")]
[Index("Adresse", Name = "Zahlung$AdresseZahlung")]
[Index("KURSKEY", Name = "Zahlung$KURSID")]
[Index("STUDID", Name = "Zahlung$STUDID")]
[Index("STUDID", "KURSKEY", Name = "Zahlung$StudentKursZahlung")]
[Index("ZahlformID", Name = "Zahlung$ZahlformZahlung")]
[Index("ZahlungID", Name = "Zahlung$ZahlungID")]
public class Zahlung
{
    /// <summary>
    /// Getter only, so EF Core does not map it by convention; each read recomputes Soll minus IST
    /// minus partial payments, e.g. Soll 100, IST 30 and partial payments of 20 and 10 give 40.
    /// </summary>
    public decimal OffenerBetrag

    {

        get
        {
            // Basis-Differenz aus BetragSoll und BetragIST

                var diff = BetragSoll.GetValueOrDefault() - BetragIST.GetValueOrDefault();
                // Falls TeilZahlungen existieren, deren fakturierten Beträge abziehen
                if (TeilZahlungens.Any())
                {
                    // Partial payments whose Zahlungs navigation is null are skipped, so their
                    // amounts stay in the open balance.
                    diff -= TeilZahlungens
                        .Where(k => k.Zahlungs != null) // Nur relevante Zahlungen berücksichtigen

                        .Sum(x => x.Zahlungsbetrag);    // Summe der fakturierten Beträge

                }

                return diff;

        }

    }

    /// <summary>
    /// STUDID together with KURSKEY forms the composite foreign key to the required StudentKur.
    /// </summary>
    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    [Column(TypeName = "money")]
    public decimal? BetragSoll { get; set; }

    [Column(TypeName = "money")]
    public decimal? BetragIST { get; set; }

    /// <summary>
    /// Precision 0 stores these datetimes without fractional seconds.
    /// </summary>
    [Precision(0)]
    public DateTime? ZahlDatSoll { get; set; }

    [Precision(0)]
    public DateTime? ZahlDatIST { get; set; }

    public int? ZahlformID { get; set; }

    public int? RechnEmpf { get; set; }

    public int? GebuehrArtID { get; set; }

    [Precision(0)]
    public DateTime? RechnDat { get; set; }

    [Key]
    public int ZahlungID { get; set; }

    public int? Adresse { get; set; }

    public bool? Rechnung { get; set; }

    [StringLength(255)]
    public string? RechnungsNr { get; set; }

    public float MwSt { get; set; }

    public bool umsatzgebucht { get; set; }

    public bool einganggebucht { get; set; }

    public DateTime? FaelligkeitDat { get; set; }

    public int? SepaLastschriftArt { get; set; }

    public int? BPID { get; set; }

    public int? StudentSeminarID { get; set; }

    public int? ZahlungsDokumentId { get; set; }

    [ForeignKey("Adresse")]
    [InverseProperty("Zahlungs")]
    public virtual Adresse? AdresseNavigation { get; set; }

    [InverseProperty("zahlungs")]
    public virtual ICollection<Kontobewegungen> Kontobewegungens { get; set; } = new List<Kontobewegungen>();

    [ForeignKey("GebuehrArtID")]
    [InverseProperty("Zahlungs")]
    public virtual GebuehrArt? GebuehrArt { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("Zahlungs")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [ForeignKey("StudentSeminarID")]
    [InverseProperty("Zahlungs")]
    public virtual StudentSeminar? StudentSeminar { get; set; }

    [InverseProperty("Zahlungs")]
    public virtual ICollection<TeilZahlungen> TeilZahlungens { get; set; } = new List<TeilZahlungen>();

    [InverseProperty("Zahlung")]
    public virtual ICollection<ZahlungBemerkungen> ZahlungBemerkungens { get; set; } = new List<ZahlungBemerkungen>();

    [ForeignKey("ZahlformID")]
    [InverseProperty("Zahlungs")]
    public virtual Zahlform? Zahlform { get; set; }

    /// <summary>
    /// ZahlungRL references Zahlung twice; InverseProperty pairs this collection with BezugZahlung
    /// and the next one with Zahlung.
    /// </summary>
    [InverseProperty("BezugZahlung")]
    public virtual ICollection<ZahlungRL> ZahlungRLBezugZahlungs { get; set; } = new List<ZahlungRL>();

    [InverseProperty("Zahlung")]
    public virtual ICollection<ZahlungRL> ZahlungRLZahlungs { get; set; } = new List<ZahlungRL>();

    [InverseProperty("Zahlung")]
    public virtual ICollection<ZahlungsDokumente> ZahlungsDokumentes { get; set; } = new List<ZahlungsDokumente>();
}
