/*
 * Fee type lookup with its StudentKursGebuehr rows; the collection is created empty in the
 * constructor, so additions need no null check.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstStudiengebuehrArt
{
    public LstStudiengebuehrArt()
    {
        StudentKursGebuehr = new HashSet<StudentKursGebuehr>();
    }

    public int Id { get; set; }

    public string StudiengebuehrArt { get; set; }

    public virtual ICollection<StudentKursGebuehr> StudentKursGebuehr { get; set; }
}
