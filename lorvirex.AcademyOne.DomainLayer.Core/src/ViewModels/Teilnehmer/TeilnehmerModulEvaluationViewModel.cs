/*
 * Carries the evaluation questions of one module for one participant, identified by student id and
 * course key.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerModulEvaluationViewModel
    {
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public Guid ModulId { get; set; }
        public List<ModulEvaluationFrageViewModel> Fragen { get; set; }
    }
}
