/*
 * EF Core entity for one permission grant: it ties a user-institute link (BIID) to a
 * Berechtigungen row (Berechtigung) through three nullable flags, and HasRecht turns those flags
 * into a yes/no answer for a requested AccessMode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BenutzerBerechtigung")]
    [Index(nameof(BIID), Name = "BenutzerBerechtigung$BIID")]
    [Index(nameof(BIID), Name = "BenutzerBerechtigung$BenutzerInstitutBenutzerBerechtigung")]
    [Index(nameof(Berechtigung), Name = "BenutzerBerechtigung$BerechtigungenBenutzerBerechtigung")]
    public class BenutzerBerechtigung
    {
        [Key]
        public int ID { get; set; }
        public int? BIID { get; set; }
        public int? Berechtigung { get; set; }
        /// <summary>
        /// All three flags are nullable, and HasRecht treats null the same as false.
        /// </summary>
        public bool? Lesen { get; set; }
        public bool? Schreiben { get; set; }
        public bool? Vollzugriff { get; set; }

        [ForeignKey(nameof(BIID))]
        [InverseProperty(nameof(BenutzerInstitut.BenutzerBerechtigungs))]
        public virtual BenutzerInstitut BI { get; set; }
        [ForeignKey(nameof(Berechtigung))]
        [InverseProperty(nameof(Berechtigungen.BenutzerBerechtigungs))]
        public virtual Berechtigungen BerechtigungNavigation { get; set; }

        /// <summary>
        /// Vollzugriff implies both Read and Write, but neither Lesen nor Schreiben ever implies
        /// FullAcess. Example: Lesen=null, Schreiben=true, Vollzugriff=false gives Read false,
        /// Write true and FullAcess false. Any enum value outside the three cases returns false.
        /// </summary>
        public bool HasRecht(AccessMode accessMode)
        {
            return accessMode switch
            {
                AccessMode.Read => ((Lesen  == true || Vollzugriff == true) ? true : false),
                AccessMode.Write => ((Schreiben == true || Vollzugriff == true) ? true : false),
                AccessMode.FullAcess => ((Vollzugriff == true) ? true : false),
                _ => false,
            };
        }


    }
}
