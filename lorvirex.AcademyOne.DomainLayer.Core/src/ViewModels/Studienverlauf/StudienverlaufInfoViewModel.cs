using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf
{
    /// <summary>
    /// Key pair of participant id and course key identifying one study course.
    /// </summary>
    public class StudienverlaufInfoViewModel
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
    }
}
