/*
 * Lookup row for a form of address: Id, Anrede text, ZHd, plus the Person and
 * StudentSeminarReservierung rows linked to it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstAnrede
{
    public int Id { get; set; }

    public string Anrede { get; set; }

    public string ZHd { get; set; }

    public virtual ICollection<Person> Person { get; set; } = new HashSet<Person>();

    public virtual ICollection<StudentSeminarReservierung> StudentSeminarReservierung { get; set; } = new HashSet<StudentSeminarReservierung>();
}
