/*
 * Links a TemplateStudiengang by Studgangkey to an optional LstParams entry and a string value.
 * The class has no attributes, so Id becomes the key by naming convention.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class StudiengangOptionen
{
    public int Id { get; set; }

    public string Studgangkey { get; set; }

    public int? ParamsId { get; set; }

    public string ParamValue { get; set; }

    public virtual LstParams Params { get; set; }

    public virtual TemplateStudiengang StudgangkeyNavigation { get; set; }
}
