/*
 * Bundles a KorrektorViewModel and an A1SettingsCollection into one object that can be handed on
 * as a single value.
 */
using lorvirex.AcademyOne.Models.Core.Settings;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class KorrektorCascadingParameter
    {
        public KorrektorViewModel Korrektor { get; set; }
        public A1SettingsCollection A1Settings { get; set; }
    }
}
