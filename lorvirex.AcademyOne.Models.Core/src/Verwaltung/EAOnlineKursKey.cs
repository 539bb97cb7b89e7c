/*
 * Entity with an int key and a Kurskey string of up to 255 characters. It has no relationships.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class EAOnlineKursKey
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string Kurskey { get; set; }
}
