/*
 * Turns entity changes recorded around a save into log rows and passes them to the context's own
 * SaveChangesAsync overloads. Each of the four Write methods reads the key it logs under from the
 * entry after the save and skips entries that lack it. For Added, Modified or Deleted states it
 * builds a before/after text pair with CreateProtokollFromEntityChange. That method reads the
 * snapshots held in SaveWithProtokollChanges rather than the live entry, because those keep the
 * state and values from before the save. Each Write method gathers its rows in a set and hands
 * them over in one call, and makes no call when the set is empty.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Options;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class A1VerwaltungContext : DbContext
    {
        #region Protokoll Methoden
        /// <summary>
        /// The current value of the entry's property of that name, matched ignoring case (the model
        /// spells keys KURSKEY, KursKey or Kurskey); null when the entity has no such property.
        /// </summary>
        private static object? CurrentValueOf(EntityEntry entry, string name)
            => entry.Properties.FirstOrDefault(p => p.Metadata.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.CurrentValue;

        /// <summary>
        /// Logs changes of entities carrying a STUDGANGKEY under that key; the tuple's first field
        /// is named kurskey but holds the Studiengang key.
        /// </summary>
        private async Task WriteStudiengangProtokollChangesDBContext(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            // Value tuples compare by every field, so an entry equal in all six fields to one
            // already in the set is kept once.
            var eintraege = new HashSet<(string kurskey, DateTime eintragsdatum, ProtokollArt enumProtokollart, string wertVorher, string wertNachher, string sachbearbeiter)>();

            changes.ForEach(entry =>
            {
                // The key is read from the entry after the save. Entries without a STUDGANGKEY
                // property, or whose value is null or empty, are not logged.
                var studiengangsKey = CurrentValueOf(entry.EntryAfterSave, "STUDGANGKEY") as string;
                if (String.IsNullOrEmpty(studiengangsKey))
                {
                    return;
                }

                // States other than Added, Modified and Deleted match no case and add nothing, so
                // CreateProtokollFromEntityChange is never reached here with one of its
                // default-branch states.
                switch (entry.EntityStateBeforeSave)
                {
                    case EntityState.Added:
                        // A non-blank prefix is written at the head of the text or texts
                        // CreateProtokollFromEntityChange builds, so the record kind leads each
                        // logged value.
                        var prefixCreatedEntry = $"angelegt für: Kurs" + EntitySplit;
                        var createdNewEntry = CreateProtokollFromEntityChange(entry, prefixCreatedEntry);

                        // DateTime.Now is read per entry, so entries from one call can differ in
                        // time; for Added the before text is the NewEntry constant.
                        eintraege.Add(new(studiengangsKey, DateTime.Now, ProtokollArt.DatensatzHinzugefuegt, createdNewEntry.vorher, createdNewEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Modified:
                        var prefixCreatedModified = $"geändert von: Kurs" + EntitySplit;
                        var createdModifiedEntry = CreateProtokollFromEntityChange(entry, prefixCreatedModified);

                        eintraege.Add(new(studiengangsKey, DateTime.Now, ProtokollArt.DatensatzGeaendert, createdModifiedEntry.vorher, createdModifiedEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Deleted:
                        var prefixDeletedEntry = $"gelöscht von: Kurs" + EntitySplit;
                        var createdDeletedEntry = CreateProtokollFromEntityChange(entry, prefixDeletedEntry);
                        // For a deletion the before text lists the original values and the after
                        // text is DeletedText.
                        eintraege.Add(new(studiengangsKey, DateTime.Now, ProtokollArt.DatensatzGeloescht, createdDeletedEntry.vorher, createdDeletedEntry.nachher, sachbearbeiter));
                        break;
                }
            });

            // When no entry qualified, no save call is made at all.
            if (eintraege.Any())
            {
                // Reorders each tuple to (key, date, kind, sachbearbeiter, before, after), which
                // picks the SaveChangesAsync overload taking that shape.
                await this.SaveChangesAsync(eintraege.Select(e => (e.kurskey, e.eintragsdatum, e.enumProtokollart, e.sachbearbeiter, e.wertVorher, e.wertNachher)).ToList());
            }
        }
        /// <summary>
        /// Logs under the entity's Kurskey; its prefixes carry no record name and no EntitySplit,
        /// so the only separator after them is the one CreateProtokollFromEntityChange appends.
        /// </summary>
        private async Task WriteKursProtokollChangesDBContext(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            // The field order here differs from the other Write methods. The save below puts the
            // fields in the order of the SaveChangesAsync overload for this tuple shape.
            var eintraege = new HashSet<(DateTime eintragsdatum, ProtokollArt enumProtokollart, string wertVorher, string wertNachher, string kurskey, string sachbearbeiter)>();

            changes.ForEach(entry =>
            {
                // The property name is matched ignoring case (KURSKEY, KursKey, Kurskey). If it is
                // missing or not a string, the cast gives null and the entry is skipped.
                var kurskey = CurrentValueOf(entry.EntryAfterSave, "Kurskey") as string;
                if (String.IsNullOrEmpty(kurskey))
                {
                    return;
                }

                switch (entry.EntityStateBeforeSave)
                {
                    case EntityState.Added:
                        var prefixCreatedEntry = $"angelegt für: ";
                        var createdNewEntry = CreateProtokollFromEntityChange(entry, prefixCreatedEntry);

                        eintraege.Add(new(DateTime.Now, ProtokollArt.DatensatzHinzugefuegt, createdNewEntry.vorher, createdNewEntry.nachher, kurskey, sachbearbeiter));
                        break;
                    case EntityState.Modified:
                        var prefixCreatedModified = $"geändert von: ";
                        var createdModifiedEntry = CreateProtokollFromEntityChange(entry, prefixCreatedModified);

                        eintraege.Add(new(DateTime.Now, ProtokollArt.DatensatzGeaendert, createdModifiedEntry.vorher, createdModifiedEntry.nachher, kurskey, sachbearbeiter));
                        break;
                    case EntityState.Deleted:
                        var prefixDeletedEntry = $"gelöscht von: ";
                        var createdDeletedEntry = CreateProtokollFromEntityChange(entry, prefixDeletedEntry);
                        eintraege.Add(new(DateTime.Now, ProtokollArt.DatensatzGeloescht, createdDeletedEntry.vorher, createdDeletedEntry.nachher, kurskey, sachbearbeiter));
                        break;
                }
            });

            if (eintraege.Any())
            {
                // The key goes third here, after date and kind, so this tuple's shape differs from
                // the Studiengang call although both keys are strings.
                await this.SaveChangesAsync(eintraege.Select(e => (e.eintragsdatum, e.enumProtokollart, e.kurskey, e.sachbearbeiter, e.wertVorher, e.wertNachher)).ToList());
            }
        }
        /// <summary>
        /// Logs per participant under the pair of StudID and Kurskey; an entry is logged only when
        /// both are present.
        /// </summary>
        private async Task WriteTeilnehmerProtokollChangesDBContext(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            var eintraege = new HashSet<(int kursStudIdbereich, string kurskey, DateTime eintragsdatum, ProtokollArt enumProtokollart, string wertVorher, string wertNachher, string sachbearbeiter)>();

            changes.ForEach(entry =>
            {
                // "as int?" yields null unless the boxed value is an int, so a StudID held as
                // another numeric type causes the entry to be skipped.
                var studId = CurrentValueOf(entry.EntryAfterSave, "StudID") as int?;
                var kurskey = CurrentValueOf(entry.EntryAfterSave, "Kurskey") as string;

                if (studId == null || String.IsNullOrEmpty(kurskey))
                {
                    return;
                }

                switch (entry.EntityStateBeforeSave)
                {
                    case EntityState.Added:
                        // Here the prefix names the course itself, e.g. key "K1" gives "angelegt
                        // für: K1" followed by EntitySplit.
                        var prefixCreatedEntry = $"angelegt für: {kurskey}" + EntitySplit;
                        var createdNewEntry = CreateProtokollFromEntityChange(entry, prefixCreatedEntry);

                        // The cast to int cannot fail here, since a null StudID has already
                        // returned above.
                        eintraege.Add(new((int)studId, kurskey, DateTime.Now, ProtokollArt.DatensatzHinzugefuegt, createdNewEntry.vorher, createdNewEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Modified:
                        var prefixCreatedModified = $"geändert von: {kurskey}" + EntitySplit;
                        var createdModifiedEntry = CreateProtokollFromEntityChange(entry, prefixCreatedModified);

                        eintraege.Add(new((int)studId, kurskey, DateTime.Now, ProtokollArt.DatensatzGeaendert, createdModifiedEntry.vorher, createdModifiedEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Deleted:
                        var prefixDeletedEntry = $"gelöscht von: {kurskey}" + EntitySplit;
                        var createdDeletedEntry = CreateProtokollFromEntityChange(entry, prefixDeletedEntry);
                        eintraege.Add(new((int)studId, kurskey, DateTime.Now, ProtokollArt.DatensatzGeloescht, createdDeletedEntry.vorher, createdDeletedEntry.nachher, sachbearbeiter));
                        break;
                }
            });

            if (eintraege.Any())
            {
                // Seven fields, with the participant id first and the course key second, select
                // the overload for this shape.
                await this.SaveChangesAsync(eintraege.Select(e => (e.kursStudIdbereich, e.kurskey, e.eintragsdatum, e.enumProtokollart, e.sachbearbeiter, e.wertVorher, e.wertNachher)).ToList());
            }
        }
        /// <summary>
        /// Logs module changes under a Guid module id taken from either the module itself or one of
        /// its items.
        /// </summary>
        private async Task WriteModulProtokollChangesDBContext(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            var eintraege = new HashSet<(Guid moduleId, DateTime eintragsdatum, ProtokollArt enumProtokollart, string wertVorher, string wertNachher, string sachbearbeiter)>();

            changes.ForEach(entry =>
            {
                // The module's own IDModul, else the ModulId of a module's item; "as Guid?" gives
                // null when neither is there.
                var modulId = (CurrentValueOf(entry.EntryAfterSave, "IDModul") ?? CurrentValueOf(entry.EntryAfterSave, "ModulId")) as Guid?;
                // An id equal to Guid.Empty is treated as missing, just like a null id, and the
                // entry is skipped.
                if (modulId == null || Guid.Empty.Equals(modulId))
                {
                    return;
                }

                switch (entry.EntityStateBeforeSave)
                {
                    case EntityState.Added:
                        var prefixCreatedEntry = $"angelegt für: Modul" + EntitySplit;
                        var createdNewEntry = this.CreateProtokollFromEntityChange(entry, prefixCreatedEntry);

                        eintraege.Add(new((Guid)modulId, DateTime.Now, ProtokollArt.DatensatzHinzugefuegt, createdNewEntry.vorher, createdNewEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Modified:
                        var prefixCreatedModified = $"geändert von: Modul" + EntitySplit;
                        var createdModifiedEntry = this.CreateProtokollFromEntityChange(entry, prefixCreatedModified);

                        eintraege.Add(new((Guid)modulId, DateTime.Now, ProtokollArt.DatensatzGeaendert, createdModifiedEntry.vorher, createdModifiedEntry.nachher, sachbearbeiter));
                        break;
                    case EntityState.Deleted:
                        var prefixDeletedEntry = $"gelöscht von: Modul" + EntitySplit;
                        var createdDeletedEntry = this.CreateProtokollFromEntityChange(entry, prefixDeletedEntry);
                        eintraege.Add(new((Guid)modulId, DateTime.Now, ProtokollArt.DatensatzGeloescht, createdDeletedEntry.vorher, createdDeletedEntry.nachher, sachbearbeiter));
                        break;
                }
            });

            if (eintraege.Any())
            {
                // Passes (module id, date, kind, sachbearbeiter, before, after), the only call
                // here whose key is a Guid.
                await this.SaveChangesAsync(eintraege.Select(e => (e.moduleId, e.eintragsdatum, e.enumProtokollart, e.sachbearbeiter, e.wertVorher, e.wertNachher)).ToList());
            }
        }
        /// <summary>
        /// Builds the (vorher, nachher) pair from the snapshots taken before the save. Each listed
        /// property becomes "Name: value" followed by EntitySplit, with the value rendered through
        /// GetNameFromPropertyByEntity against the entity after the save.
        /// </summary>
        private (string vorher, string nachher) CreateProtokollFromEntityChange(SaveWithProtokollChanges change, string prefixProtokoll)
        {
            switch (change.EntityStateBeforeSave)
            {
                case EntityState.Added:
                    var createdEntryBuilder = new StringBuilder();
                    // A null, empty or whitespace prefix writes neither a header nor a leading
                    // separator.
                    if (!string.IsNullOrWhiteSpace(prefixProtokoll))
                    {
                        createdEntryBuilder.Append(prefixProtokoll);
                        createdEntryBuilder.Append(EntitySplit);
                    }
                    // A new record lists its current values from before the save; properties whose
                    // value is null are left out.
                    foreach (var property in change.CurrentValuesBeforeSave.Properties)
                    {
                        var newValue = change.CurrentValuesBeforeSave.GetValue<object>(property);
                        if (newValue != null)
                        {
                            // Contains is case-sensitive: "UserPassword" is masked, "password" is
                            // not. Masking comes before the lookup, so GetNameFromPropertyByEntity
                            // receives the mask string.
                            if (property.Name.Contains("Password") || property.Name.Contains("Passwort"))
                            {
                                newValue = "********";
                            }
                            //Ignoriere Systemversorgte Values
                            if (newValue is int newValueI && newValueI < -2000000000)
                            {
                                // Only int values below -2,000,000,000 are dropped: -2147482647 is
                                // skipped, -5 is logged. Long values, and the Deleted and Modified
                                // branches, have no such filter.
                                continue;
                            }
                            createdEntryBuilder.Append(property.Name);
                            createdEntryBuilder.Append(": ");
                            createdEntryBuilder.Append(this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, property.Name, newValue));
                            createdEntryBuilder.Append(EntitySplit);
                        }
                    }
                    // The before text is the NewEntry constant because an added record had no
                    // earlier values.
                    return (NewEntry, createdEntryBuilder.ToString());
                case EntityState.Deleted:
                    var deletedEntryBuilder = new StringBuilder();
                    if (!string.IsNullOrWhiteSpace(prefixProtokoll))
                    {
                        deletedEntryBuilder.Append(prefixProtokoll);
                        deletedEntryBuilder.Append(EntitySplit);
                    }
                    // A deleted record lists its original values from before the save, again
                    // leaving out nulls and masking password fields.
                    foreach (var property in change.OriginalValuesBeforeSave.Properties)
                    {
                        var deleteValue = change.OriginalValuesBeforeSave.GetValue<object>(property);
                        if (deleteValue != null)
                        {
                            if (property.Name.Contains("Password") || property.Name.Contains("Passwort"))
                            {
                                deleteValue = "********";
                            }
                            deletedEntryBuilder.Append(property.Name);
                            deletedEntryBuilder.Append(": ");
                            deletedEntryBuilder.Append(this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, property.Name, deleteValue));
                            deletedEntryBuilder.Append(EntitySplit);
                        }
                    }
                    // DeletedText fills the after slot, since the record no longer exists.
                    return (deletedEntryBuilder.ToString(), DeletedText);
                case EntityState.Modified:
                    var modifyAddEntrysBuilder = new StringBuilder();
                    var modifyRemoveEntrysBuilder = new StringBuilder();
                    if (!string.IsNullOrWhiteSpace(prefixProtokoll))
                    {
                        modifyAddEntrysBuilder.Append(prefixProtokoll);
                        modifyAddEntrysBuilder.Append(EntitySplit);
                        modifyRemoveEntrysBuilder.Append(prefixProtokoll);
                        modifyRemoveEntrysBuilder.Append(EntitySplit);
                    }
                    // Property metadata comes from the entry after the save, while the values are
                    // read from the two snapshots taken before it.
                    foreach (var property in change.EntryAfterSave.CurrentValues.Properties)
                    {
                        var newValue = change.CurrentValuesBeforeSave.GetValue<object>(property);
                        var originalValue = change.OriginalValuesBeforeSave.GetValue<object>(property);
                        // Values compare by their ToString text with null read as empty: "A" to
                        // "B" is logged, null to "" is not, and neither is a change between values
                        // whose text matches.
                        if ((newValue ?? "").ToString() != (originalValue ?? "").ToString())
                        {
                            // When a password field changed, both sides become the mask, so the
                            // log shows that the field changed but not its values.
                            if(property.Name.Contains("Password") || property.Name.Contains("Passwort"))
                            {
                                originalValue = "********";
                                newValue = "********";
                            }
                            // Unlike Added and Deleted, a null side is still passed on here, e.g.
                            // a field cleared from "A" to null is logged with a null new value.
                            modifyAddEntrysBuilder.Append(property.Name);
                            modifyAddEntrysBuilder.Append(": ");
                            modifyAddEntrysBuilder.Append(this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, property.Name, newValue));
                            modifyAddEntrysBuilder.Append(EntitySplit);
                            modifyRemoveEntrysBuilder.Append(property.Name);
                            modifyRemoveEntrysBuilder.Append(": ");
                            modifyRemoveEntrysBuilder.Append(this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, property.Name, originalValue));
                            modifyRemoveEntrysBuilder.Append(EntitySplit);
                        }
                    }
                    // Original values form vorher and new values nachher, and each text is headed
                    // by the prefix.
                    return (modifyRemoveEntrysBuilder.ToString(), modifyAddEntrysBuilder.ToString());
                default:
                    // Unchanged or Detached states give two empty strings.
                    return (string.Empty, string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Holds one log row's fields; WertVorher starts as "NEU EINTRAG" until assigned, while the
        /// other strings start null.
        /// </summary>
        public class ProtokollEintrag
        {
            public int STUDID { get; set; }
            public string Kurskey { get; set; }
            public string Sachbearbeiter { get; set; }
            public string WertNachher { get; set; }
            public DateTime Eintragsdatum { get; set; }
            public ProtokollArt ProtokollArt { get; set; }
            public string WertVorher { get; set; } = "NEU EINTRAG";
        }

        /// <summary>
        /// Pairs an entry after the save with its state and value snapshots from before it. The
        /// snapshots are needed because once EF Core accepts saved changes the entry reports
        /// Unchanged and its original values equal its current ones, so the before-state can no
        /// longer be read from the entry.
        /// </summary>
        public class SaveWithProtokollChanges
        {
            /// <summary>
            /// Read for the logged keys and as the entity passed to GetNameFromPropertyByEntity, so
            /// values set during the save, such as generated keys, are visible.
            /// </summary>
            public EntityEntry EntryAfterSave { get; set; }
            /// <summary>
            /// Chooses both the Write method's switch case and the branch in
            /// CreateProtokollFromEntityChange.
            /// </summary>
            public EntityState EntityStateBeforeSave { get; set; }
            /// <summary>
            /// Source of the new values for Added and of the new side of Modified.
            /// </summary>
            public PropertyValues CurrentValuesBeforeSave { get; set; }
            /// <summary>
            /// Source of the values listed for Deleted and of the old side of Modified.
            /// </summary>
            public PropertyValues OriginalValuesBeforeSave { get; set; }
        }
    }
}
