/*
 * Fetches a freshly generated completion document for one student course record from the DMS web
 * API and stores it in the database, first archiving any document content already stored for that
 * record. The method reads the record by id, builds request parameters from it, calls the DMS
 * client and, only if a document comes back, reloads the record with its document child to update
 * it. Each call gets its own context from the factory.
 */
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1DMSWebApi;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public class TeilnehmerAbschlussdokumente
	{
		readonly IDbContextFactory<A1VerwaltungContext>   a1VerwaltungContextFactory;
		readonly DMSHttpClient                            a1DMSWebApi;

		public TeilnehmerAbschlussdokumente(
			IDbContextFactory<A1VerwaltungContext>		a1VerwaltungContextFactory,
			DMSHttpClient								dMSHttpClient)
		{
			this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
			this.a1DMSWebApi                = dMSHttpClient;
		}

		/// <summary>
		/// ruft das DMS Dokument ab, archiviert das bisherige und speichert das neue in der Datenbank.
		/// </summary>
		public async Task<bool> CreateAbschlussdokumentForOC( int studentKursAbschlussDokumentId, int? sachbearbeiterId, string sachbearbeiter )
		{
			// The context is created per call and disposed when the method ends, so tracked
			// entities never outlive one call.
			using var																	a1VerwaltungContext= a1VerwaltungContextFactory.CreateDbContext();

			// hole die Dokumentdaten aus der Datenbank
			var dok																		= a1VerwaltungContext.StudentKursAbschlussDokumentes.Where( s => s.StudentKursAbschlussDokumenteId == studentKursAbschlussDokumentId )
																															  .Select( x => new {
																																	x.STUDID,
																																	x.KURSKEY,
																																	Typ									= x.Typ ?? 0,
																																	Herkunft							= x.Herkunft ?? 0,
																																	x.ModulAbschlussDokumentId,
																																	x.StudentKursAbschlussDokumenteId,
																																	x.Modul,
																																	x.StudiumLzId,
																																	Druckdatum							= x.Druckdatum
																															} ).SingleOrDefault();

			// An unknown id returns false without contacting the DMS.
			if( dok == null )
				return false;

			// These four keys are always sent: a missing print date becomes the current time, and
			// a missing module document id becomes 0.
			var param													= new Dictionary<string, object>
			{
				{ "DatumHeute",         dok.Druckdatum ?? DateTime.Now },
				{ "ModulAbschlussDokumentId", dok.ModulAbschlussDokumentId ?? 0 },
				{ "dokumentempfaengertyp", 0 },
				{ "studentkursabschlussdokumenteid", dok.StudentKursAbschlussDokumenteId }
			};

			// Optional keys are added only when a value exists, so the DMS receives no entry at
			// all for absent values.
			if( sachbearbeiterId.HasValue )
				param.Add( "@sachbearbeiterid",		sachbearbeiterId.Value );

			if( dok.ModulAbschlussDokumentId.HasValue )
				param.Add( "idmad",					dok.ModulAbschlussDokumentId.Value );

			if( dok.Modul.HasValue )
				param.Add( "@modulid",				dok.Modul.Value );

			if( dok.StudiumLzId.HasValue )
				param.Add( "@studiumlzid",			dok.StudiumLzId.Value );

			var downloadDokument				= await a1DMSWebApi.GetAbschlussDokumentForOC(
				dok.STUDID,
				dok.KURSKEY,
				dok.Typ,
				dok.Herkunft,
				param );

			// Both a success status and non-null content are required; otherwise false is returned
			// and nothing is written.
			if( downloadDokument.Response.IsSuccessStatusCode && downloadDokument.Item2 != null )
			{
				// The projection above is not tracked, so the row is loaded again with its
				// document child to make it editable.
				var dokDelete									= a1VerwaltungContext.StudentKursAbschlussDokumentes
																												.Include( s => s.StudentKursAbschlussDokumenteDokument )
																												.SingleOrDefault( s => s.StudentKursAbschlussDokumenteId == dok.StudentKursAbschlussDokumenteId );

				// If the row is gone by now, true is still returned but nothing is saved.
				if( dokDelete != null )
				{
					if( dokDelete.StudentKursAbschlussDokumenteDokument != null )
					{
						// The archive date falls back from BearbeitungDatum to Druckdatum to the
						// current time.
						a1VerwaltungContext.StudentKursAbschlussDokumenteArchivs.Add( new StudentKursAbschlussDokumenteArchiv
						{
							Datum						= dokDelete.BearbeitungDatum             ?? ( dokDelete.Druckdatum ?? DateTime.Now ),
							Sachbearbeiter				= dokDelete.Sachbearbeiter,
							StudentKursAbschlussDokumentId= dokDelete.StudentKursAbschlussDokumenteId,
							VersandTypId				= dokDelete.VersandTypId,
							Dokument					= dokDelete.StudentKursAbschlussDokumenteDokument.Dokument
						} );
					}
					else
					{
						// A new child row is created so the content assignment below always has a
						// target.
						dokDelete.StudentKursAbschlussDokumenteDokument = new StudentKursAbschlussDokumenteDokument { StudentKursAbschlussDokumenteId = dokDelete.StudentKursAbschlussDokumenteId };
					}
					
					dokDelete.BearbeitungDatum               = DateTime.Now;
					dokDelete.Sachbearbeiter                 = sachbearbeiter;
					dokDelete.VersandTypId					= 3;
					dokDelete.StudentKursAbschlussDokumenteDokument.Dokument		= downloadDokument.Item2;
					dokDelete.OCFreigeschaltet               = true;

					// The archive row, the document child and the updated fields are saved
					// together in a single call.
					await a1VerwaltungContext.SaveChangesAsync( null, 0, sachbearbeiter );
				}

				return true;
			}

			return false;
		}
	}
}
