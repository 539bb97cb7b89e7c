/*
 * Defines two classes with the same three integer fields; FormulareBenutzer carries no mapping
 * attributes, while Formulare_Benutzer maps to table Formulare_Benutzer with ID as key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class FormulareBenutzer
{
    public int Id { get; set; }

    public int? Benutzername { get; set; }

    public int? Formular { get; set; }
}

[Table("Formulare_Benutzer")]
public class Formulare_Benutzer
{
    [Key]
    public int ID { get; set; }

    public int? Benutzername { get; set; }

    public int? Formular { get; set; }
}
