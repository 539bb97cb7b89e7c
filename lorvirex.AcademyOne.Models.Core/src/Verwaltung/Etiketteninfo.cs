/*
 * Entity with an indexed Bestellnummer and a set of nullable measurements: floats for sizes,
 * margins and spacing, and shorts for two counts. Two nullable int foreign keys tie it to an
 * EtikettenTyp and an Etikettenmarke. Every measurement may be null, so code reading them must
 * handle missing values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Etiketteninfo")]
[Index("Bestellnummer", Name = "Etiketteninfo$Bestellnummer")]
[Index("idEtikettinfo", Name = "Etiketteninfo$idEtiketinfo")]
public class Etiketteninfo
{
	[Key]
	public int idEtikettinfo { get; set; }

	[StringLength(255)]
	public string Bestellnummer { get; set; }

	public float? Etikettenhoehe { get; set; }

	public float? Etikettenbreite { get; set; }

	public short? EtiketteninZeile { get; set; }

	public short? EtiketteninSpalte { get; set; }

	public float? ObererRand { get; set; }

	public float? Seitenrand { get; set; }

	public float? Vertikalabstand { get; set; }

	public float? Horizontalabstand { get; set; }

	public int? Etikettenmarke { get; set; }

	/// <summary>
	/// Holds the TypID of an EtikettenTyp row. The object of that class is reached through
	/// EtikettenTypNavigation.
	/// </summary>
	public int? EtikettenTyp { get; set; }

	[ForeignKey("EtikettenTyp")]
	[InverseProperty("Etiketteninfos")]
	public virtual EtikettenTyp EtikettenTypNavigation { get; set; }

	[ForeignKey("Etikettenmarke")]
	[InverseProperty("Etiketteninfos")]
	public virtual Etikettenmarke EtikettenmarkeNavigation { get; set; }
}
