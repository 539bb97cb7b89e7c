/*
 * Lookup row holding only an Id and a Kuendigungart text.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstKuendigungart
{
    public int Id { get; set; }

    public string Kuendigungart { get; set; }
}
