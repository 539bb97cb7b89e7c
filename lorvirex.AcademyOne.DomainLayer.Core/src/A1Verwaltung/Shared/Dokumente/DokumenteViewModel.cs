/*
 * View model holding one DokLink; it declares the PropertyChanged event that
 * INotifyPropertyChanged requires, and ADLink is a plain auto-property.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System.Diagnostics.CodeAnalysis;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Shared.Dokumente
{
    public class DokumenteViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DokLink ADLink { get; set; }
    }
}
