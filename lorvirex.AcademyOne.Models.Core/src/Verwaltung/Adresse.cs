/*
 * Maps the Adresse table, where each row belongs to a person through PID and may also carry a
 * student, a course key and a role. Adressat picks a single recipient name depending on the role.
 * AdressEtikett assembles a multi-line postal label, and VolleAnschrift flattens that label into
 * one line. The computed properties read PIDNavigation, Stud and Stud.PIDNavigation, so these must
 * be loaded for names to appear; a null navigation only drops the name text instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Adresse")]
[Index("AID", Name = "Adresse$AID")]
[Index("KursKey", Name = "Adresse$AdresseKURSKEY")]
[Index("PID", Name = "Adresse$FK_Adresse-PID")]
[Index("Rolle", Name = "Adresse$FK_Adresse-Rolle")]
[Index("PID", Name = "Adresse$PID")]
[Index("StudID", Name = "Adresse$StudID")]
[Index("StudID", Name = "Adresse$StudentAdresse")]
public class Adresse
{
    [Key]
    public int AID { get; set; }

    public int? StudID { get; set; }

    [StringLength(12)]
    public string? KursKey { get; set; }

    public int? PID { get; set; }

    public int? Rolle { get; set; }

    public bool? Haupt { get; set; }

    [StringLength(50)]
    public string? Postfach { get; set; }

    [StringLength(255)]
    public string? Strasse { get; set; }

    [StringLength(50)]
    public string? Plz { get; set; }

    [StringLength(50)]
    public string? Ort { get; set; }

    [StringLength(50)]
    public string? Land { get; set; }

    [StringLength(255)]
    public string? Firma1 { get; set; }

    [StringLength(255)]
    public string? Firma2 { get; set; }

    [StringLength(255)]
    public string? Zusatz { get; set; }

    /// <summary>
    /// Changes the label layout: when set and Zusatz has text, Zusatz moves from the top of the
    /// label to just above the street.
    /// </summary>
    public bool IsPackstationAdresse { get; set; }
    /// <summary>
    /// Declared non-nullable, but Adressat and AdressEtikett still check it for null because it
    /// stays null when not loaded.
    /// </summary>
    [ForeignKey(nameof(PID))]
    [InverseProperty("Adresses")]
    public virtual Person PIDNavigation { get; set; } = null!;
    [ForeignKey(nameof(Rolle))]
    [InverseProperty("Adresses")]
    public virtual lst_Rolle? RolleNavigation { get; set; }
    [ForeignKey(nameof(StudID))]
    [InverseProperty("Adresses")]
    public virtual Student? Stud { get; set; }
    
    /// <summary>
    /// Returns an empty string without a loaded person. Otherwise it returns either a single name
    /// or a c/o form, depending on whether the role is coPrivat.
    /// </summary>
    public string Adressat
    {
        get
        {
            if (this.PIDNavigation == null) return string.Empty;
            // A null Rolle counts as 1 here, so only a row whose role equals coPrivat takes the
            // c/o branch.
            if (Rolle.GetValueOrDefault(1) != (int)AdressRolle.coPrivat)
            {
                // Fallback order for every other role: the person's full name, then Firma1, then a
                // dash.
                if (string.IsNullOrWhiteSpace(this.PIDNavigation.VollerName))
                {
                    if (string.IsNullOrWhiteSpace(this.Firma1))
                    {
                        return "-";
                    }
                    return this.Firma1;
                }
                return this.PIDNavigation.VollerName;
            }
            else
            {
                // Combines the student's first name with the address person's last name; without
                // the student or its person, only "c/o" and the last name remain.
                if (this.Stud == null || this.Stud.PIDNavigation == null)
                {
                    return $"c/o {this.PIDNavigation.Nachname}";
                }
                return $"{Stud.PIDNavigation.Vorname} c/o {this.PIDNavigation.Nachname}";
            }
        }
    }

    /// <summary>
    /// Builds the label line by line, each ended by Environment.NewLine through AppendLine. The
    /// order is Zusatz (unless Packstation), a name line chosen by role, then Zusatz plus street
    /// for a Packstation or else the street, then postal code and city, and finally the country
    /// when it is not Germany.
    /// </summary>
    public string AdressEtikett
    {
        get
        {
            var retVal = new System.Text.StringBuilder();
            if (!string.IsNullOrWhiteSpace(this.Zusatz) && !this.IsPackstationAdresse)
            {
                retVal.AppendLine($"{this.Zusatz}");
            }

            // A null Rolle is treated as 1; a value matching none of the three cases adds no name
            // line.
            switch ((AdressRolle)(this.Rolle ?? 1))
            {
                case AdressRolle.Privat:
                    if (this.PIDNavigation != null)
                    {
                        retVal.AppendLine($"{(this.IsPackstationAdresse ? this.PIDNavigation.VollerName : this.PIDNavigation.VollerName)}");
                    }
                    break;
                case AdressRolle.coPrivat:
                    if (this.PIDNavigation != null)
                    {
                        // Without a loaded student or student's person only "c/o" and the name
                        // remain.
                        retVal.AppendLine(this.Stud?.PIDNavigation == null ? $"c/o {(this.PIDNavigation.VollerName)}" : $"{(this.Stud.PIDNavigation.VollerName)} c/o {(this.PIDNavigation.VollerName)}");
                    }
                    break;
                case AdressRolle.Firma:
                    // Firma1 and Firma2 share one line separated by a space, so a blank Firma2
                    // leaves a trailing space.
                    retVal.AppendLine($"{(this.Firma1)} {(!string.IsNullOrWhiteSpace(this.Firma2) ? this.Firma2 : string.Empty)}");
                    if (this.PIDNavigation != null)
                    {
                        retVal.AppendLine($"{(this.PIDNavigation.VollerName)}");
                    }
                    break;
            }

            // A Packstation row uses this layout only when Zusatz has text; otherwise it falls
            // through to the normal street line.
            if (!string.IsNullOrWhiteSpace(this.Zusatz) && this.IsPackstationAdresse)
            {
                retVal.AppendLine($"{this.Zusatz}");
                retVal.AppendLine($"{(this.Strasse)}");
            }
            else
            {
                // An empty or blank street is replaced by "Postfach: " plus Postfach, even when
                // Postfach is itself empty.
                retVal.AppendLine($"{(string.IsNullOrWhiteSpace(this.Strasse) ? $"Postfach: {this.Postfach}" : this.Strasse)}");
            }
            retVal.AppendLine($"{this.Plz} {this.Ort}");
            // The country line is skipped for "d" or "deutschland" in any letter case; any other
            // value is printed upper-cased, e.g. "at" becomes "AT".
            if (!string.IsNullOrWhiteSpace(this.Land) && this.Land.ToLower() != "d" && this.Land.ToLower() != "deutschland")
            {
                retVal.AppendLine($"{this.Land.ToUpper()}");
            }
            return retVal.ToString();
        }
    }

    public string VolleAnschrift
    {
        get
        {
            // Every line break from AdressEtikett becomes a space, so a label with lines "A" and
            // "B" becomes "A B " with a trailing space.
            return this.AdressEtikett.Replace(Environment.NewLine, " ");
        }
    }

    [InverseProperty("AdresseNavigation")]
    public virtual ICollection<BescheinigungStudent> BescheinigungStudents { get; set; } = new List<BescheinigungStudent>();

    [InverseProperty("Adress")]
    public virtual ICollection<Bildungspartner> Bildungspartners { get; set; } = new List<Bildungspartner>();

    [InverseProperty("AdresseNavigation")]
    public virtual ICollection<StudiumLHModul> StudiumLHModuls { get; set; } = new List<StudiumLHModul>();

    [InverseProperty("AdresseNavigation")]
    public virtual ICollection<StudiumLH> StudiumLHs { get; set; } = new List<StudiumLH>();

    [InverseProperty("AdresseNavigation")]
    public virtual ICollection<Zahlung> Zahlungs { get; set; } = new List<Zahlung>();
}
