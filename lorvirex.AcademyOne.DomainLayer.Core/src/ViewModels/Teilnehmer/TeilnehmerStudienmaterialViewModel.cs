/*
 * Extends study material with a participant's viewing and download state, delivery dates and
 * lesson links, and derives how much of the material has been watched. Related material nests as a
 * list of the same type.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class TeilnehmerStudienmaterialViewModel : StudienMaterialViewModel
{
    public int Ranking { get; set; } = 1;
    public int? StudiumDokumentId { get; set; }
    public DateTime? DatumBis { get; set; }
    public DateTime DatumVon { get; set; }
    public TimeSpan? DokumentPosition { get; set; }
    public bool Downloaded { get; set; }
    public bool IsDownloading { get; set; }
    public int Studid { get; set; }
    public string? KursKey { get; set; }
    public Guid? ModulLehreinheitTemplateId { get; set; }
    public LernblitzTyp LernBlitzTyp { get; set; }
    public int? LHID { get; set; }
    public string? LehrformId { get; set; }
    public string? Lehrform { get; set; }
    public DateTime VersandDatum { get; set; }
    /// <summary>
    /// Position over the inherited Dauer in percent with one decimal: 6 of 20 minutes gives 30.0,
    /// and either value missing gives 0.
    /// </summary>
    public double ProzentGesehen => DokumentPosition == null || Dauer == null ? 0 : Math.Round((DokumentPosition.Value.TotalSeconds / (Dauer.Value.TotalSeconds) * 100), 1);
    public List<TeilnehmerStudienmaterialViewModel>? ZusatzMaterial { get; set; } = [];
}
