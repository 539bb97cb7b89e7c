/*
 * Maps the Aktionen table: a configured action with e-mail, push and VP-mail texts, SQL and LINQ
 * text columns, an optional schedule, type and push group. It also holds the linked rows in tables
 * such as BenutzerAktionen, DozentAktionen and StudentAktionen. IsTimeToSend decides from the
 * loaded AktionSchedule and its ScheduleIntervalls whether the current local moment falls within
 * the schedule. If no schedule is loaded, it answers true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Aktionen")]
public class Aktionen
{
    [Key]
    public int ID { get; set; }

    [StringLength(150)]
    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    public int? Laufzeit { get; set; }

    public int? Einheit { get; set; }

    /// <summary>
    /// SQL Server smallmoney holds four decimal places in about ±214,748.36, so larger amounts
    /// cannot be stored.
    /// </summary>
    [Column(TypeName = "smallmoney")]
    public decimal? Kosten { get; set; }

    public bool? SendPushNotification { get; set; }

    public bool? SendEMail { get; set; }

    public string? PushText { get; set; }

    public string? EMailText { get; set; }

    public string? PushBetreff { get; set; }

    public string? EMailBetreff { get; set; }

    public string? SQLCommand { get; set; }

    public string? BCC { get; set; }

    public bool? SendVPMail { get; set; }

    public string? VPMailText { get; set; }

    public string? VPMailBetreff { get; set; }

    public int? AktionScheduleId { get; set; }

    public bool? Aktiv { get; set; }

    public int? PushGroupId { get; set; }

    public int? AktionsTypId { get; set; }

    public string? SQLCheckAutoMailSend { get; set; }

    [StringLength(255)]
    public string? UniqueName { get; set; }

    [StringLength(500)]
    public string? Deeplink { get; set; }

    public string? LINQAbfrage { get; set; }

    public bool? UseNeuesSystem { get; set; }

    [ForeignKey("AktionScheduleId")]
    [InverseProperty("Aktionens")]
    public virtual AktionSchedule? AktionSchedule { get; set; }

    [ForeignKey("AktionsTypId")]
    [InverseProperty("Aktionens")]
    public virtual AktionsTypen? AktionsTyp { get; set; }

    [ForeignKey("PushGroupId")]
    [InverseProperty("Aktionens")]
    public virtual Push? PushGroup { get; set; }

    /// <summary>
    /// Starts at true and only ever sets false, so each check can veto. A null or unloaded
    /// AktionSchedule leaves the answer true.
    /// </summary>
    public bool IsTimeToSend
    {
        get
        {
            bool? isToTime = true;
            if (this.AktionSchedule != null)
            {

                // Only the time of day is compared against DateTime.Now, with both ends inclusive.
                // If either end is null, the window check is skipped.
                if (this.AktionSchedule.StartZeit != null && this.AktionSchedule.EndZeit != null)
                {
                    if (DateTime.Now.TimeOfDay >= this.AktionSchedule.StartZeit.Value.TimeOfDay &&
                        DateTime.Now.TimeOfDay <= this.AktionSchedule.EndZeit.Value.TimeOfDay)
                    {
                        //ok
                    }
                    else
                    {
                        isToTime = false;
                    }
                }

                // The day rules run only when the time window passed.
                if ((bool)isToTime)
                {

                    // DayOfWeek gives Sunday 0 through Saturday 6. The weekly and monthly-weekday
                    // cases remap Sunday to 7, so intervals count Monday 1 to Sunday 7.
                    int day = (int)DateTime.Today.DayOfWeek;
                    switch (this.AktionSchedule.ScheduleTypId)
                    {
                        // Daily needs nothing beyond the time window.
                        case 1: //Täglich
                            break;
                        case 2: //Wöchentlich
                            if (day == 0)
                            {
                                day = 7;
                            }
                            // No interval for today's weekday, including an empty list, blocks the
                            // run.
                            if (this.AktionSchedule?.ScheduleIntervalls != null &&
                                this.AktionSchedule.ScheduleIntervalls.Any(s => s.Intervall == day))
                            {
                                //ok
                            }
                            else
                            {
                                isToTime = false;
                            }
                            break;
                        case 3: //Monatlich nach Wochentag, z.B. Erster Montag
                            // For example, day 15 gives 14 / 7 + 1 = 3, the third occurrence of
                            // that weekday; days 29 to 31 give 5.
                            var auftritt = (DateTime.Today.Day - 1) / 7 + 1; //e.g 1st monday etc (third saturday)
                            if (day == 0)
                            {
                                day = 7;
                            }
                            if (this.AktionSchedule?.ScheduleIntervalls != null &&
                                this.AktionSchedule.ScheduleIntervalls.Any(s => (s.Intervall == day) && (s.SubIntervall.GetValueOrDefault(1) == auftritt)))
                            {
                                //ok
                            }
                            else
                            {
                                isToTime = false;
                            }
                            break;
                        case 4: //Monatlich nach Monatstag, z.B. 29
                            // Needed to resolve negative intervals, which count back from the
                            // month's last day.
                            var anzahlMonatsTage = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
                            if (this.AktionSchedule?.ScheduleIntervalls != null &&
                                this.AktionSchedule.ScheduleIntervalls.Any(s =>
                                ((s.Intervall > 0 && s.Intervall == DateTime.Today.Day) ||
                                    (s.Intervall < 0 && (anzahlMonatsTage + s.Intervall + 1) == DateTime.Today.Day))
                                ))
                            {
                                //ok
                            }
                            else
                            {
                                isToTime = false;
                            }
                            break;
                        // An unknown or null ScheduleTypId applies no day rule, leaving only the
                        // time window.
                        default:
                            break;
                    }
                }
            }
            // isToTime is never null at this point, so the false default is never used.
            return isToTime.GetValueOrDefault(false);
        }
    }

    [InverseProperty("Aktion")]
    public virtual ICollection<AktionAnhang> AktionAnhangs { get; set; } = new List<AktionAnhang>();

    [InverseProperty("Aktion")]
    public virtual ICollection<AktionBaustein> AktionBausteins { get; set; } = new List<AktionBaustein>();

    [InverseProperty("Aktionen")]
    public virtual ICollection<AktionenVarianten> AktionenVariantens { get; set; } = new List<AktionenVarianten>();

    [InverseProperty("Aktion")]
    public virtual ICollection<BenutzerAktionen> BenutzerAktionens { get; set; } = new List<BenutzerAktionen>();

    [InverseProperty("Aktion")]
    public virtual ICollection<BildungspartnerAktionen> BildungspartnerAktionens { get; set; } = new List<BildungspartnerAktionen>();

    [InverseProperty("Aktion")]
    public virtual ICollection<DozentAktionen> DozentAktionens { get; set; } = new List<DozentAktionen>();

    [InverseProperty("Aktion")]
    public virtual ICollection<StudentAktenAktionen> StudentAktenAktionens { get; set; } = new List<StudentAktenAktionen>();

    [InverseProperty("AktionNavigation")]
    public virtual ICollection<StudentAktionen> StudentAktionens { get; set; } = new List<StudentAktionen>();
}
