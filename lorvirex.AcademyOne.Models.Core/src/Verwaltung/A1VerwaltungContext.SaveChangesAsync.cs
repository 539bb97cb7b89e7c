/*
 * Extends the administration context with save overloads that also record change protocols. One
 * overload snapshots the tracked entries before saving. After the save it hands that snapshot to a
 * per-area writer chosen by ProtokollTyp. The list-based overloads turn each entry or tuple into a
 * row in the matching protocol set and save it together with all other pending changes.
 * WriteTeilnehmerProtokollChanges appends a formatted line to a per-enrolment protocol text in a
 * separate protocol context, and IsDisposed reads the base context's private disposal flag by
 * reflection.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class A1VerwaltungContext : DbContext
    {
        public async Task<int> SaveChangesAsync(A1_ProtokollContext context, ProtokollTyp typ, string sachbearbeiter)
        {
            // Only entries that will actually be written are kept, so Unchanged and Detached
            // entries produce no protocol.
            var entries = ChangeTracker.Entries().Where(s => s.State == EntityState.Added || s.State == EntityState.Modified || s.State == EntityState.Deleted).ToList();
            // Save old and new values before save
            var protokollChanges = new List<SaveWithProtokollChanges>();
            // The snapshot must be taken before saving, because EF Core accepts the changes on
            // save. Added and modified entries then become Unchanged, deleted ones are detached,
            // and original values are overwritten. Clone copies the values so later changes don't
            // alter them. Deleted entries keep no current values and added ones no original
            // values, so those stay null.
            entries.ForEach(x => protokollChanges.Add(new SaveWithProtokollChanges { EntityStateBeforeSave = x.State, EntryAfterSave = x, CurrentValuesBeforeSave = x.State != EntityState.Deleted ? x.CurrentValues.Clone() : null, OriginalValuesBeforeSave = x.State != EntityState.Added ? x.OriginalValues.Clone() : null }));

            // The data save runs first and is awaited, so if it throws, no protocol is written.
            var resultTask = await SaveChangesAsync();
            // Errors from the protocol writers are caught and dropped, so a failed protocol never
            // fails the call once the data is saved, and the save count is still returned. A typ
            // without a case yields a completed task and writes nothing.
            try
            {
                //write Protokoll
                var protokollTask = typ switch
                {
                    ProtokollTyp.Kurs => WriteKursProtokollChangesDBContext(protokollChanges, sachbearbeiter),
                    ProtokollTyp.Teilnehmer => WriteTeilnehmerProtokollChangesDBContext(protokollChanges, sachbearbeiter),
                    ProtokollTyp.Studiengang => WriteStudiengangProtokollChangesDBContext(protokollChanges, sachbearbeiter),
                    ProtokollTyp.Modul => WriteModulProtokollChangesDBContext(protokollChanges, sachbearbeiter),
                    _ => Task.CompletedTask
                };

                await protokollTask;
            }
            catch
            {
            }

            return resultTask;
        }

        public async Task<int> SaveChangesAsync(A1_ProtokollContext context, ProtokollEintrag protokoll)
        {
            // Both tasks are started before either is awaited, so the data save and the protocol
            // write run at the same time.
            var resultTask = SaveChangesAsync();
            var policyTask = WriteTeilnehmerProtokollChanges(context, protokoll.Sachbearbeiter, protokoll.WertVorher, protokoll.WertNachher, protokoll.ProtokollArt, protokoll.STUDID, protokoll.Kurskey);

            // WhenAll rethrows if either task fails, and Result is only read after both have
            // finished, so it does not block.
            await Task.WhenAll(resultTask, policyTask);
            return resultTask.Result;
        }

        [Obsolete("Bitte die Überladung mit einem Tuple verwenden!")]
        public async Task<int> SaveChangesAsync(List<ProtokollEintrag> protokollEintraege)
        {
            // Each entry becomes one StudentKursProtokolle row. A missing after-value is stored as
            // DeletedText and a missing before-value as NewEntry, which marks deletions and
            // creations. An empty list adds nothing and only saves what is already pending.
            protokollEintraege.ForEach(eintrag =>
            {
                StudentKursProtokolles.Add(
                    new StudentKursProtokolle
                    {
                        STUDID = eintrag.STUDID,
                        KURSKEY = eintrag.Kurskey,
                        EintragDatum = eintrag.Eintragsdatum,
                        ProtokollArt = (int)eintrag.ProtokollArt,
                        Sachbearbeiter = eintrag.Sachbearbeiter,
                        WertNachher = eintrag.WertNachher ?? DeletedText,
                        WertVorher = eintrag.WertVorher ?? NewEntry
                    });
            });

            // The returned count covers the protocol rows plus every other pending change in this
            // context.
            return await SaveChangesAsync();
        }

        /// <summary>
        /// Same mapping as the obsolete overload, taken from a tuple instead of ProtokollEintrag.
        /// The enum is stored as its int value.
        /// </summary>
        public async Task<int> SaveChangesAsync(List<(int teilnehmerId, string kursKey, DateTime eintragsDatum, ProtokollArt protokollArt, string sachbearbeiter, string wertVorher, string wertNachher)> protokollEintraege)
        {
            protokollEintraege.ForEach(eintrag =>
            {
                StudentKursProtokolles.Add(
                    new StudentKursProtokolle
                    {
                        STUDID = eintrag.teilnehmerId,
                        KURSKEY = eintrag.kursKey,
                        EintragDatum = eintrag.eintragsDatum,
                        ProtokollArt = (int)eintrag.protokollArt,
                        Sachbearbeiter = eintrag.sachbearbeiter,
                        WertNachher = eintrag.wertNachher ?? DeletedText,
                        WertVorher = eintrag.wertVorher ?? NewEntry
                    });
            });

            return await SaveChangesAsync();
        }

        /// <summary>
        /// Writes study-programme protocol rows keyed by studiengangKey, with the same null
        /// substitutions as the other overloads.
        /// </summary>
        public async Task<int> SaveChangesAsync(List<(string studiengangKey, DateTime eintragsDatum, ProtokollArt protokollArt, string sachbearbeiter, string wertVorher, string wertNachher)> protokollEintraege)
        {
            protokollEintraege.ForEach(eintrag =>
            {
                TemplateStudiengangProtokolles.Add(
                    new TemplateStudiengangProtokolle
                    {
                        STUDGANGKEY = eintrag.studiengangKey,
                        EintragDatum = eintrag.eintragsDatum,
                        ProtokollArt = (int)eintrag.protokollArt,
                        Sachbearbeiter = eintrag.sachbearbeiter,
                        WertNachher = eintrag.wertNachher ?? DeletedText,
                        WertVorher = eintrag.wertVorher ?? NewEntry
                    });
            });

            return await SaveChangesAsync();
        }

        /// <summary>
        /// Writes module protocol rows keyed by modulId, with the same null substitutions.
        /// </summary>
        public async Task<int> SaveChangesAsync(List<(Guid modulId, DateTime eintragsDatum, ProtokollArt protokollArt, string sachbearbeiter, string wertVorher, string wertNachher)> protokollEintraege)
        {
            protokollEintraege.ForEach(eintrag =>
            {
                ModulProtokolles.Add(
                    new ModulProtokolle
                    {
                        ModulId = eintrag.modulId,
                        EintragDatum = eintrag.eintragsDatum,
                        ProtokollArt = (int)eintrag.protokollArt,
                        Sachbearbeiter = eintrag.sachbearbeiter,
                        WertNachher = eintrag.wertNachher ?? DeletedText,
                        WertVorher = eintrag.wertVorher ?? NewEntry
                    });
            });

            return await SaveChangesAsync();
        }

        /// <summary>
        /// Writes course protocol rows keyed by kursKey. Unlike the other tuples, this one starts
        /// with the date rather than the key.
        /// </summary>
        public async Task<int> SaveChangesAsync(List<(DateTime eintragsDatum, ProtokollArt protokollArt, string kursKey, string sachbearbeiter, string wertVorher, string wertNachher)> protokollEintraege)
        {
            protokollEintraege.ForEach(eintrag =>
            {
                KursProtokolles.Add(
                    new KursProtokolle
                    {
                        EintragDatum = eintrag.eintragsDatum,
                        ProtokollArt = (int)eintrag.protokollArt,
                        KURSKEY = eintrag.kursKey,
                        Sachbearbeiter = eintrag.sachbearbeiter,
                        WertNachher = eintrag.wertNachher ?? DeletedText,
                        WertVorher = eintrag.wertVorher ?? NewEntry
                    });
            });

            return await SaveChangesAsync();
        }

        public bool IsDisposed()
        {
            try
            {
                // DbContext offers no public disposal flag, so its private field is read by name.
                // If the field is not found or reading it throws, the method reports false,
                // meaning not disposed.
                var field = typeof(DbContext).GetField("_disposed", BindingFlags.NonPublic | BindingFlags.Instance);

                if (field != null)
                {
                    return (bool)field.GetValue(this);
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        public async Task WriteTeilnehmerProtokollChanges(A1_ProtokollContext context, string sachbearbeiter, string? oldValue, string? newValue, ProtokollArt protokollArt, int studid, string kurskey)
        {
            // Nothing is written unless the new value holds text. An empty old value is written
            // as a new entry below.
            if (!string.IsNullOrWhiteSpace(newValue))
            {
                // truncate newlines (\n and \r)
                oldValue = oldValue?.TrimEnd(Environment.NewLine.ToCharArray());
                // newValue cannot be null here because of the whitespace check above. Only the
                // characters of Environment.NewLine are trimmed, and only at the end of the text.
                newValue = newValue.TrimEnd(Environment.NewLine.ToCharArray());

                // SingleOrDefault throws if the same student and course pair exists more than
                // once.
                var studkurs = context.StudKursList.SingleOrDefault(s => s.STUDID == studid && s.Kurskey == kurskey);

                if (studkurs != null)
                {
                    // Loads only the protocols of this ProtokollArt into the navigation
                    // collection, so the lookup below finds the stored one without loading the
                    // others.
                    context.Entry(studkurs).Collection(a => a.StudKursProtokoll).Query().Where(s => s.ProtokollArt == (int)protokollArt).Load();
                }
                else
                {
                    // A new enrolment is only linked to the protocol object created below and is
                    // added to the context together with it.
                    studkurs = new StudKursList
                    {
                        STUDID = studid,
                        Kurskey = kurskey
                    };
                }

                // At most one protocol per ProtokollArt per enrolment is expected; a second match
                // throws.
                var protokoll = studkurs.StudKursProtokoll.SingleOrDefault(z => z.ProtokollArt == (int)protokollArt);

                if (protokoll == null)
                {
                    protokoll = new StudKursProtokoll
                    {
                        ProtokollArt = (int)protokollArt,
                        Studkurs = studkurs
                    };
                    // The new protocol is added to the protocol context so the save below inserts
                    // it.
                    context.StudKursProtokoll.Add(protokoll);
                }

                var neusterProtokoll = new System.Text.StringBuilder();
                // Each line holds date, time, clerk, old value and new value, joined by
                // FieldSplit. Date and time are formatted in the current culture.
                neusterProtokoll.Append($"{DateTime.Today.ToShortDateString()}{FieldSplit}{DateTime.Now.ToLongTimeString()}{FieldSplit}{sachbearbeiter}");

                if (!string.IsNullOrWhiteSpace(oldValue))
                {
                    // Cuts from the last occurrence of the trimmed EntitySplit to the end, so
                    // "A<sep>B<sep>" becomes "A<sep>B". A value without the separator is kept
                    // whole.
                    if (oldValue.LastIndexOf(EntitySplit.Trim()) >= 0)
                        neusterProtokoll.Append($"{FieldSplit}{oldValue.Remove(oldValue.LastIndexOf(EntitySplit.Trim()))}");
                    else
                        neusterProtokoll.Append($"{FieldSplit}{oldValue}");
                }
                else
                {
                    // A blank old value is recorded as the NewEntry marker.
                    neusterProtokoll.Append($"{FieldSplit}{NewEntry}");
                }

                // The new value is cut at its last separator in the same way as the old value.
                if (newValue.LastIndexOf(EntitySplit.Trim()) >= 0)
                    neusterProtokoll.Append($"{FieldSplit}{newValue.Remove(newValue.LastIndexOf(EntitySplit.Trim()))}");
                else
                    neusterProtokoll.Append($"{FieldSplit}{newValue}");

                // The line is appended to the existing text. A null Protokoll concatenates as
                // empty, so the first entry starts the string, and each entry ends with "  ## ".
                protokoll.Protokoll = protokoll.Protokoll + neusterProtokoll.ToString().Trim() + "  ## ";

                // This saves the protocol context passed in, not this administration context.
                await context.SaveChangesAsync();
            }
        }
    }

}
