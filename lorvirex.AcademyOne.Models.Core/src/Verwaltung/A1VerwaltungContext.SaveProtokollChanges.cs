/*
 * Writes change-log entries for participants after entities have been saved. For each recorded
 * change, the runtime type name of the saved entity selects three things: the student ID and
 * course key pairs the change belongs to, a short label naming the entity and its key, and a log
 * category. The entity state captured before the save then decides what is written: all set values
 * for an addition, all original values for a deletion, or only the differing values for a
 * modification. Password-like properties are masked in every case. The resulting text goes to
 * WriteTeilnehmerProtokollChanges once per pair, so one change can produce several entries or
 * none.
 */
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
	/// <summary>
	/// Items are handled in list order, and each awaited write finishes before the next one starts.
	/// Each item carries the tracked entry after saving plus its state, current values and original
	/// values as captured before saving. The Modified branch compares those captured snapshots
	/// rather than the live entry.
	/// </summary>
	private async Task SaveProtokollChanges(List<SaveWithProtokollChanges> changes, A1VerwaltungContext context, string sachbearbeiter = "00000000-0000-0000-0000-000000000000")
	{
		foreach (var item in changes)
		{
			// Label naming the entity type and its key. When it is not blank, it is placed first
			// in every text built below, followed by EntitySplit.
			string allKeys = string.Empty;

			ProtokollArt changesProtokollArt = ProtokollArt.None;
			// A pair is added only when its student ID is non-zero and its course key is not
			// blank. An item that ends up with no pair is skipped entirely, even for a type listed
			// in the switch.
			List<(int studid, string kurskey)> keyPairs = [];

			// Matching uses the lowercased runtime type name. A type that is not listed leaves
			// keyPairs empty, so its changes produce no entry.
			switch (item.EntryAfterSave.Entity.GetType().Name.ToLower())
			{
				case "studentkur":
					var studkurs = (StudentKur)item.EntryAfterSave.Entity;
					if (studkurs.STUDID != 0 && !string.IsNullOrWhiteSpace(studkurs.KURSKEY))
						keyPairs.Add((studkurs.STUDID, studkurs.KURSKEY));
					allKeys = $"StudentKurs STUDID {studkurs.STUDID} KURSKEY {studkurs.KURSKEY}";
					changesProtokollArt = ProtokollArt.Vertragsdaten;
					break;
				case "zahlung":
					var zahlung = (Zahlung)item.EntryAfterSave.Entity;
					if (zahlung.STUDID != 0 && !string.IsNullOrWhiteSpace(zahlung.KURSKEY))
						keyPairs.Add((zahlung.STUDID, zahlung.KURSKEY));
					allKeys = $"Zahlung ZahlungID {zahlung.ZahlungID}";
					changesProtokollArt = ProtokollArt.Zahlung;
					break;
				case "adresse":
					var adresse = (Adresse)item.EntryAfterSave.Entity;
					if ((adresse.StudID ?? 0) != 0 && !string.IsNullOrWhiteSpace(adresse.KursKey))
						keyPairs.Add((adresse.StudID ?? 0, adresse.KursKey));
					allKeys = $"Adresse AID {adresse.AID}";
					changesProtokollArt = ProtokollArt.ZusatzAnschriften;
					break;
				case "student":
					var student = (Student)item.EntryAfterSave.Entity;
					// A student yields one pair per course found in its StudentKurs collection at
					// this point. A student with no courses there produces no entry.
					foreach (var kurs in student.StudentKurs)
					{
						if (kurs.STUDID != 0 && !string.IsNullOrWhiteSpace(kurs.KURSKEY))
							keyPairs.Add((kurs.STUDID, kurs.KURSKEY));
					}

					allKeys = $"Student STUDID {student.STUDID}";
					changesProtokollArt = ProtokollArt.Stammdaten;
					break;
				case "studentseminar":
					var studentseminar = (StudentSeminar)item.EntryAfterSave.Entity;
					if (studentseminar.STUDID != 0 && !string.IsNullOrWhiteSpace(studentseminar.KURSKEY))
						keyPairs.Add((studentseminar.STUDID, studentseminar.KURSKEY));
					allKeys = $"StudentSeminar ID {studentseminar.ID}";
					changesProtokollArt = ProtokollArt.Seminar;
					break;
				case "bankverbindung":
					var bankverbindung = (Bankverbindung)item.EntryAfterSave.Entity;
					foreach (var kurs in bankverbindung.StudentKurs)
					{
						if (kurs.STUDID != 0 && !string.IsNullOrWhiteSpace(kurs.KURSKEY))
							keyPairs.Add((kurs.STUDID, kurs.KURSKEY));
					}

					allKeys = $"Bankverbindung BVID {bankverbindung.BVID}";
					changesProtokollArt = ProtokollArt.Stammdaten;
					break;
				case "studiumlzdatum":
					var studiumlzdatum = (StudiumLZDatum)item.EntryAfterSave.Entity;
					// The IDs come through the parent StudiumLZ. If that navigation is null, stuid
					// stays null, the check sees 0, and no pair is added.
					var stuid = studiumlzdatum.StudiumLZ?.STUDID ?? null;
					if ((stuid ?? 0) != 0 && !string.IsNullOrWhiteSpace(studiumlzdatum.StudiumLZ?.Kurskey))
						keyPairs.Add((stuid ?? 0, studiumlzdatum.StudiumLZ.Kurskey ?? string.Empty));
					allKeys = $"StudiumLZDatum ID {studiumlzdatum.ID}";
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "studiumlhmodul":
					var studiumlzhmodul = (StudiumLHModul)item.EntryAfterSave.Entity;
					var lhid = studiumlzhmodul.ModulLehreinheitTemplateID;
					if (studiumlzhmodul.STUDID != 0 && !string.IsNullOrWhiteSpace(studiumlzhmodul.KURSKEY))
						keyPairs.Add((studiumlzhmodul.STUDID, studiumlzhmodul.KURSKEY));
					allKeys = $"StudiumLHModul STUDID {studiumlzhmodul.STUDID} KURSKEY {studiumlzhmodul.KURSKEY}";
					// The description is read from this context's own set, not the context
					// parameter. If no template matches, an empty description is still appended
					// after the separator. Any exception from the query is swallowed, so the label
					// simply keeps its base text.
					try
					{
						var bez = ModulLehreinheitTemplates.Where(s => s.IDModulLehreinheit == lhid).Select(a => a.Bezeichnung).FirstOrDefault() ?? string.Empty;
						if (bez != null)
							allKeys += " ~ Bezeichnung: " + bez;
					}
					catch { }
					changesProtokollArt = ProtokollArt.Lehrheft;
					break;
				case "bemerkung":
					var bemerkung = (Bemerkung)item.EntryAfterSave.Entity;
					// Only the first linked TeilnehmerBemerkungen row supplies the pair. A note
					// linked to several participants is therefore logged for the first of them
					// only.
					var stdid = bemerkung.TeilnehmerBemerkungens.FirstOrDefault()?.Studid ?? 0;
					var kskey = bemerkung.TeilnehmerBemerkungens.FirstOrDefault()?.Kurskey ?? string.Empty;
					if (stdid != 0 && !string.IsNullOrWhiteSpace(kskey))
						keyPairs.Add((stdid, kskey));
					allKeys = $"Bemerkung IDBemerkung {bemerkung.IDBemerkung}";
					changesProtokollArt = ProtokollArt.Notizen;
					break;
				case "teilnehmerbemerkungen":
					// continue skips the whole item, so a newly added TeilnehmerBemerkungen row
					// writes nothing of its own. Modified or deleted rows are still logged.
					if (item.EntityStateBeforeSave == EntityState.Added)
						continue;

					var teilnehmernotiz = (TeilnehmerBemerkungen)item.EntryAfterSave.Entity;
					if (teilnehmernotiz.Studid != 0 && !string.IsNullOrWhiteSpace(teilnehmernotiz.Kurskey))
						keyPairs.Add((teilnehmernotiz.Studid, teilnehmernotiz.Kurskey));
					allKeys = $"Bemerkung IDBemerkung {teilnehmernotiz.BemerkungID}";
					changesProtokollArt = ProtokollArt.Notizen;
					break;
				case "studiumlz":
					var studiumlz = (StudiumLZ)item.EntryAfterSave.Entity;
					if ((studiumlz.STUDID ?? 0) != 0 && !string.IsNullOrWhiteSpace(studiumlz.Kurskey))
						keyPairs.Add((studiumlz.STUDID ?? 0, studiumlz.Kurskey));
					allKeys = $"StudiumLZ ID {studiumlz.ID}";
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "studiumlh":
					var studiumlh = (StudiumLH)item.EntryAfterSave.Entity;
					if (studiumlh.STUDID != 0 && !string.IsNullOrWhiteSpace(studiumlh.KURSKEY))
						keyPairs.Add((studiumlh.STUDID, studiumlh.KURSKEY));
					allKeys = $"StudiumLH STUDID {studiumlh.STUDID} KURSKEY {studiumlh.KURSKEY}";
					changesProtokollArt = ProtokollArt.Lehrheft;
					break;
				case "studiumlzmodule":
					var studiumlzmodule = (StudiumLZModule)item.EntryAfterSave.Entity;
					var modulLZDetailId = studiumlzmodule.ModulLZDetailID;
					if (studiumlzmodule.STUDID != 0 && !string.IsNullOrWhiteSpace(studiumlzmodule.KURSKEY))
						keyPairs.Add((studiumlzmodule.STUDID, studiumlzmodule.KURSKEY));
					allKeys = $"StudiumLZModule STUDID {studiumlzmodule.STUDID} KURSKEY {studiumlzmodule.KURSKEY} ModulLZDetailID {studiumlzmodule.ModulLZDetailID}";
					try
					{
						var bez = ModulLZDetails.Where(s => s.IDModulLZDetail == modulLZDetailId).Select(a => a.Bezeichnung).FirstOrDefault() ?? string.Empty;
						if (bez != null)
							allKeys += " ~ Bezeichnung: " + bez;

					}
					catch { }
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "studentkursnote":
					var studentkursnote = (StudentKursNote)item.EntryAfterSave.Entity;
					if (studentkursnote.STUDID != 0 && !string.IsNullOrWhiteSpace(studentkursnote.KURSKEY))
						keyPairs.Add((studentkursnote.STUDID, studentkursnote.KURSKEY));
					allKeys = $"StudentKursNote STUDID {studentkursnote.STUDID} KURSKEY {studentkursnote.KURSKEY}";
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "teilzahlungen":
					var teilzahlung = (TeilZahlungen)item.EntryAfterSave.Entity;
					// Student ID and course key come from the parent Zahlungs. If it is null, the
					// defaults 0 and empty string mean no pair is added.
					var studid = teilzahlung.Zahlungs?.STUDID ?? 0;
					var kurskey = teilzahlung.Zahlungs?.KURSKEY ?? string.Empty;
					if (studid != 0 && !string.IsNullOrWhiteSpace(kurskey))
						keyPairs.Add((studid, kurskey));
					allKeys = $"Teilzahlung TeilZahlungID {teilzahlung.TeilZahlungID}";
					changesProtokollArt = ProtokollArt.Zahlung;
					break;
				case "studiumsem":
					var studiumsem = (StudiumSem)item.EntryAfterSave.Entity;
					var studSid = studiumsem.STUDID ?? 0;
					var studKurskey = studiumsem.KURSKEY ?? string.Empty;
					if (studSid != 0 && !string.IsNullOrWhiteSpace(studKurskey))
						keyPairs.Add((studSid, studKurskey));
					allKeys = $"StudiumSem ID {studiumsem.ID}";
					changesProtokollArt = ProtokollArt.Seminar;
					break;
				case "studentkursgebuehr":
					var studentkursgebuehr = (StudentKursGebuehr)item.EntryAfterSave.Entity;
					if (studentkursgebuehr.STUDID != 0 && !string.IsNullOrWhiteSpace(studentkursgebuehr.Kurskey))
						keyPairs.Add((studentkursgebuehr.STUDID, studentkursgebuehr.Kurskey));
					allKeys = $"StudentKursGebuehr ID {studentkursgebuehr.ID}";
					changesProtokollArt = ProtokollArt.Vertragsdaten;
					break;
				case "kontaktdaten":
					var kontaktdaten = (Kontaktdaten)item.EntryAfterSave.Entity;
					// Walks from the contact data to its person, then to each of that person's
					// students and their courses. A null PIDNavigation adds no pairs.
					if (kontaktdaten.PIDNavigation != null)
					{
						foreach (var kontaktStudent in kontaktdaten.PIDNavigation.Students)
						{
							foreach (var kurs in kontaktStudent.StudentKurs)
							{
								if (kurs.STUDID != 0 && !string.IsNullOrWhiteSpace(kurs.KURSKEY))
									keyPairs.Add((kurs.STUDID, kurs.KURSKEY));
							}
						}
					}

					allKeys = $"Kontaktdaten ID {kontaktdaten.ID}";
					changesProtokollArt = ProtokollArt.Stammdaten;
					break;
				case "person":
					var person = (Person)item.EntryAfterSave.Entity;
					// Collects a pair for every course of every student linked to the person, so
					// one person change is logged under each of their courses.
					foreach (var personStudent in person.Students)
					{
						foreach (var kurs in personStudent.StudentKurs)
						{
							if (kurs.STUDID != 0 && !string.IsNullOrWhiteSpace(kurs.KURSKEY))
								keyPairs.Add((kurs.STUDID, kurs.KURSKEY));
						}
					}

					allKeys = $"Person PID {person.PID}";
					changesProtokollArt = ProtokollArt.Stammdaten;
					break;
				case "studiumlzmoduleversuche":
					var nsv = (StudiumLZModuleVersuche)item.EntryAfterSave.Entity;
					if (nsv.STUDID != 0 && !string.IsNullOrWhiteSpace(nsv.KURSKEY))
						keyPairs.Add((nsv.STUDID, nsv.KURSKEY));
					allKeys = $"StudiumLZModuleVersuche STUDID {nsv.STUDID} KURSKEY {nsv.KURSKEY} ModulLZDetailID {nsv.ModulLZDetailID}";
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "teilnehmermodule":
					var nm = (TeilnehmerModule)item.EntryAfterSave.Entity;
					var tnModul = nm.TeilnehmerModulID;
					if (nm.STUDID != 0 && !string.IsNullOrWhiteSpace(nm.KURSKEY))
						keyPairs.Add((nm.STUDID, nm.KURSKEY));
					allKeys = $"TeilnehmerModule TeilnehmerModulID {nm.TeilnehmerModulID}";
					try
					{
						var bez = TeilnehmerModules.Where(s => s.TeilnehmerModulID == tnModul).Select(a => a.Modul.ModulName).FirstOrDefault() ?? string.Empty;
						if (bez != null)
							allKeys += " ~ Modul: " + bez;
					}
					catch { }
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
				case "studentkursabschlussdokumente":
					var ssad = (StudentKursAbschlussDokumente)item.EntryAfterSave.Entity;
					var StudentKursAbschlussDokumenteId = ssad.StudentKursAbschlussDokumenteId;
					if (ssad.STUDID != 0 && !string.IsNullOrWhiteSpace(ssad.KURSKEY))
						keyPairs.Add((ssad.STUDID, ssad.KURSKEY));
					allKeys = $"Abschlussdokument";
					try
					{
						// Unlike the other lookups, a blank module name is not appended here, so
						// the label can stay just "Abschlussdokument".
						var bez = StudentKursAbschlussDokumentes.Where(s => s.StudentKursAbschlussDokumenteId == StudentKursAbschlussDokumenteId).Select(a => a.ModulNavigation.ModulName).FirstOrDefault() ?? string.Empty;
						if (!string.IsNullOrWhiteSpace(bez))
							allKeys += " ~ Modul: " + bez;

					}
					catch { }
					changesProtokollArt = ProtokollArt.Pruefung;
					break;
			}

			if (keyPairs.Any())
			{
				// Only Added, Deleted and Modified produce entries. Any other captured state
				// writes nothing, even when pairs exist.
				switch (item.EntityStateBeforeSave)
				{
					case EntityState.Added:
						var addedProperties = new StringBuilder();
						if (!string.IsNullOrWhiteSpace(allKeys))
						{
							addedProperties.Append(allKeys);
							addedProperties.Append(EntitySplit);
						}

						// Every non-null current value is written as "Name: value" followed by
						// EntitySplit, and null values are left out. For example, a new payment
						// with ZahlungID 7 gives the label "Zahlung ZahlungID 7" followed by its
						// set properties.
						foreach (var property in item.CurrentValuesBeforeSave.Properties)
						{
							var value = item.CurrentValuesBeforeSave.GetValue<object>(property);
							if (value != null)
							{
								// The check is a case-sensitive substring test on the property
								// name. A matching property is recorded by name, but its value is
								// replaced by asterisks.
								if (property.Name.Contains("Password") || property.Name.Contains("Passwort"))
									value = "********";
								addedProperties.Append(property.Name);
								addedProperties.Append(": ");
								addedProperties.Append(value.ToString());
								addedProperties.Append(EntitySplit);
							}
						}

						foreach (var (studid, kurskey) in keyPairs)
						{
							// The same text is written once per collected pair. NewEntry fills the
							// argument slot that the Deleted and Modified branches use for old
							// values.
							await WriteTeilnehmerProtokollChanges(context, sachbearbeiter, NewEntry, addedProperties.ToString(), changesProtokollArt, studid, kurskey);
						}
						break;
					case EntityState.Deleted:
						var removedProperties = new StringBuilder();
						if (!string.IsNullOrWhiteSpace(allKeys))
						{
							removedProperties.Append(allKeys);
							removedProperties.Append(EntitySplit);
						}

						// A deletion lists the original non-null values captured before the save,
						// which are the values the removed row held.
						foreach (var property in item.OriginalValuesBeforeSave.Properties)
						{
							var value = item.OriginalValuesBeforeSave.GetValue<object>(property);
							if (value != null)
							{
								if (property.Name.Contains("Password") || property.Name.Contains("Passwort"))
									value = "********";
								removedProperties.Append(property.Name);
								removedProperties.Append(": ");
								removedProperties.Append(value.ToString());
								removedProperties.Append(EntitySplit);
							}
						}

						foreach (var (studid, kurskey) in keyPairs)
						{
							// The old-value text comes first, and DeletedText takes the slot that
							// holds new values in the other branches.
							await
								WriteTeilnehmerProtokollChanges(context, sachbearbeiter, removedProperties.ToString(),
									DeletedText, changesProtokollArt, studid, kurskey);
						}

						break;
					case EntityState.Modified:
						var changedBeforeProperties = new StringBuilder();
						var changedAfterProperties = new StringBuilder();
						if (!string.IsNullOrWhiteSpace(allKeys))
						{
							changedBeforeProperties.Append(allKeys);
							changedBeforeProperties.Append(EntitySplit);

							changedAfterProperties.Append(allKeys);
							changedAfterProperties.Append(EntitySplit);
						}

						// The property list comes from the entry after saving, but both values are
						// read from the snapshots captured before the save.
						foreach (var property in item.EntryAfterSave.CurrentValues.Properties)
						{
							var afterValue = item.CurrentValuesBeforeSave.GetValue<object>(property);
							var beforeValue = item.OriginalValuesBeforeSave.GetValue<object>(property);

							// Values are compared by their string form, with null treated as an
							// empty string. A change from null to "" is therefore not logged, and
							// unchanged properties are omitted entirely.
							if ((afterValue ?? "").ToString() != (beforeValue ?? "").ToString())
							{
								if (property.Name.Contains("Password") || property.Name.Contains("Passwort"))
								{
									//we don't want to save passwords in the logs
									afterValue = "********";
									beforeValue = "********";
								}

								// Despite the builder names, changedBeforeProperties receives the
								// current (new) value and changedAfterProperties the original
								// value. For example, if Status goes from "2" to "1", the first
								// builder gets "Status: 1" and the second gets "Status: 2".
								changedBeforeProperties.Append(property.Name);
								changedBeforeProperties.Append(": ");
								changedBeforeProperties.Append((afterValue ?? "").ToString());
								changedBeforeProperties.Append(EntitySplit);

								changedAfterProperties.Append(property.Name);
								changedAfterProperties.Append(": ");
								changedAfterProperties.Append((beforeValue ?? "").ToString());
								changedAfterProperties.Append(EntitySplit);
							}
						}

						foreach (var (studid, kurskey) in keyPairs)
						{
							// The original-value text is passed first and the current-value text
							// second, matching the old-then-new order of the Added and Deleted
							// calls. Each pair receives the same two texts.
							await
								WriteTeilnehmerProtokollChanges(context, sachbearbeiter, changedAfterProperties.ToString(),
									changedBeforeProperties.ToString(), changesProtokollArt, studid, kurskey);
						}

						break;
				}
			}
		}
	}
}
