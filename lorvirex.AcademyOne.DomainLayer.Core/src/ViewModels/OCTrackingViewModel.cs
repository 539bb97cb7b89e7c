/*
 * Builds a tracking event from study material. Each constructor copies a title or name into Value
 * and a course key into KursKey, and sets a numeric EventTyp. The parameterless constructor leaves
 * EventTyp at 0 and both strings null.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class OCTrackingViewModel
    {

        public OCTrackingViewModel()
        {

        }

        public OCTrackingViewModel(TeilnehmerStudienmaterialViewModel teilnehmerStudienmaterial)
        {
            this.Value = teilnehmerStudienmaterial.Titel;
            this.KursKey = teilnehmerStudienmaterial.KursKey;
            // Lehrform l gives 1 and v gives 2. Otherwise type 10 gives 3 when downloaded and 2
            // when not, and type 11 gives 7. Any other type gives 7 only for Lehrform b, else -1.
            this.EventTyp = teilnehmerStudienmaterial is not { } dokument
                ? -1
                : dokument.LehrformId switch
                {
                    "l" => 1,
                    "v" => 2,
                    _ => dokument.DokumentenTyp switch
                    {
                        10 => dokument.Downloaded ? 3 : 2,
                        11 => 7,
                        _ => dokument.LehrformId == "b" ? 7 : -1
                    }
                };
        }

        public OCTrackingViewModel(ModulDokumenteViewModel modulDokument)
        {
            this.Value = modulDokument.Titel;
            this.KursKey = modulDokument.KursKey;

            // Only DokumentenTyp 10 counts here: downloaded gives 3, not yet downloaded gives 2,
            // and anything else gives -1.
            this.EventTyp = modulDokument is not { DokumentenTyp: 10 }
                ? -1
                : modulDokument.Downloaded
                     ? 3
                     : 2;
        }

        public OCTrackingViewModel(StudiumLhModulViewModel studienmaterial, string kurskey)
        {
            this.Value = studienmaterial.Name;
            this.KursKey = kurskey;
            this.EventTyp = 1;
        }

        public OCTrackingViewModel(DokumenteViewModel dokument, string kurskey) 
        {
            this.Value = dokument.Titel;
            this.KursKey = kurskey;
            this.EventTyp = 5;
        }

        public int EventTyp { get; set; }

        public string KursKey { get; set; }

        public string Value { get; set; }
    }
}
