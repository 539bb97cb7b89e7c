using System.Runtime.CompilerServices;
using System.ComponentModel;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System.Diagnostics.CodeAnalysis;
using lorvirex.AcademyOne.Models.Core.Shared;
using lorvirex.AcademyOne.DomainLayer.View.MASQgl;
using lorvirex.AcademyOne.DomainLayer.View.MASQgl.Shared;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Shared.Dokumente
{
    /// <summary>
    /// Raises PropertyChanged so bound views can track the document link.
    /// </summary>
    public class DokumenteViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DokLink ADLink { get; set; }
    }
}
