using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerHochschulstatistik
    {
        // State of the running calculation, read by BerechneFeldAsync.
        private TeilnehmerHochschulstatistik fhr => this;
        private int studid;
        private List<string> Columns = new List<string>();
        private Hochschulstatistik? hochschulstatistik;
        private HochschulstatistikTeilnehmerInfoViewModel? teilnehmer;
        private int hochschuleDerAktuellenErsteinschreibung;
        private List<string> checkListe = new List<string>();

        /// <summary>
        /// Computes the coded fields named in columns from the raw "Wert" fields and the student data.
        /// In check mode nothing is saved and the names of the coded fields whose computed value
        /// differs from the stored one are returned. forceLoad reloads the reference lists even when
        /// they are already filled.
        /// </summary>
        public async Task<List<string>> BerechneSchluesselwerte(int studid, string kurskey, List<string> columns, bool isCheck, bool forceLoad)
        {
            if (!this.LaenderForCalculate.Any() || forceLoad)
            {
                this.LaenderForCalculate = await GetLaender();
                this.StaedteForCalculate = await GetStaedte();
                this.ZugangsberechtigungForCalculate = await GetHochschulberechtigung();
                this.HochschulenForCalculate = await GetHochschulen();
                this.StudienunterbrechungsartForCalculate = await GetStudienunterbrechungsart();
                this.GruendeExmatrikulationForCalculate = await GetGruendeExmatrikulation();
                this.EinschreibungsartForCalculate = await GetEinschreibungsart();
                this.AngestrebterAbschlussForCalculate = await GetAngestrebterAbschluss();
                this.ErgebnisseForCalculate = await GetErgebnis();
                this.NotenForCalculate = await GetNoten();
                this.PruefungsamtForCalculate = await GetPruefungsamt();
                this.AuslandAufenthaltForCalculate = await GetArtDesAuslandsaufenthaltes();
                this.MobilitaetsprogrammForCalculate = await GetArtDesMobilitaetsprogramms();
                this.BeurlaubungForCalculate = await GetBeurlaubungsart();
                this.AbschlussBerechtigungenForCalculate = await GetAbschlussBerechtigungen();
                this.StudienfachForCalculate = await GetStudienfaecher();
            }

            this.studid = studid;
            this.Columns = columns ?? new List<string>();
            this.checkListe = new List<string>();
            this.teilnehmer = await TeilnehmerStatistikManuelleWerte(studid, kurskey);
            if (this.teilnehmer == null) return this.checkListe;

            using var context = a1VerwaltungContextFactory.CreateDbContext();
            this.hochschulstatistik = await context.Hochschulstatistiks.SingleOrDefaultAsync(s => s.STUDID == studid && s.KURSKEY == kurskey);
            bool hochStatAdded = false;
            if (this.hochschulstatistik == null)
            {
                hochStatAdded = true;
                this.hochschulstatistik = new Hochschulstatistik { STUDID = studid, KURSKEY = kurskey };
            }

            // The university of the current first enrolment is read from the stored EF017Wert
            // before the fields are computed; 0 when it is blank or not in the university list.
            this.hochschuleDerAktuellenErsteinschreibung = 0;
            if (!string.IsNullOrWhiteSpace(this.hochschulstatistik.EF017Wert))
            {
                var tempHochschule = this.HochschulenForCalculate.FirstOrDefault(s => s.HochschulenID == this.hochschulstatistik.EF017Wert);
                if (tempHochschule != null && int.TryParse(tempHochschule.HochschulenID, out var result))
                {
                    this.hochschuleDerAktuellenErsteinschreibung = result;
                }
            }

            foreach (PropertyInfo feld in typeof(Hochschulstatistik).GetProperties().Where(s => s.Name.StartsWith("EF") && s.Name.EndsWith("Wert")))
            {
                await BerechneFeldAsync(feld, isCheck);
            }

            if (!isCheck)
            {
                if (hochStatAdded)
                {
                    context.Hochschulstatistiks.Add(this.hochschulstatistik);
                }
                await context.SaveChangesAsync();
            }

            return this.checkListe;
        }
    }
}
