/*
 * Creates each database context's schema in a fresh SQLite file and checks that one sample row per
 * context survives a save and a reload. The theory data pairs a context type with an entity and
 * its primary key. The test method turns the type into a generic argument by reflection, so one
 * RoundTrip body serves every context.
 */
using AcademyOne.Stubs;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core.CommonData;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.OCTracking;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

public class ContextTests
{
    public static TheoryData<Type, object, object> Rows => new()
    {
        { typeof(A1VerwaltungContext), new A1Setting { IDSetting = 1, SettingName = "AGBUrl", SettingDataType = "System.String", SettingValue = "https://agb.example/" }, 1 },
        { typeof(A1_ProtokollContext), new StudKursList { ID = 1, STUDID = 7, Kurskey = "K1" }, 1 },
        { typeof(A1DokumenteContext), new UploadDirectory { Iddirectory = 1, Title = "Skripte" }, 1 },
        { typeof(OCTrackingContext), new EventTyp { IdeventTyp = 1, EventName = "Login" }, 1 },
        { typeof(A1CommonDataContext), new PLZ { ID = 1, PLZ1 = "53111", Ort = "Bonn" }, 1 },
        { typeof(A1NSurveyContext), new vts_tbEmail { EmailID = 1, Email = "teilnehmer@mail.example" }, 1 },
        { typeof(A1InteressentContext), new Kursart { id = 1 }, 1 }, // Kursart1 left NULL, as the migrations allow
    };

    /// <summary>
    /// A Type value cannot be written as a type argument, so the generic method is looked up by
    /// name and closed over the context type at run time.
    /// </summary>
    [Theory]
    [MemberData(nameof(Rows))]
    public void J06_Context_creates_its_schema_and_round_trips_a_row(Type context, object row, object key)
        => typeof(ContextTests).GetMethod(nameof(RoundTrip), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .MakeGenericMethod(context).Invoke(null, [row, key]);

    /// <summary>
    /// EnsureCreated must report that it built the schema, because the file is new. The row is read
    /// back through a second context, so Find queries the database instead of returning the
    /// instance the first context tracks. Assert.Equivalent then compares property values.
    /// </summary>
    static void RoundTrip<T>(object row, object key) where T : DbContext
    {
        var factory = new SqliteContextFactory<T>(Db.Connection(Db.NewFile()));
        using (var context = factory.CreateDbContext())
        {
            Assert.True(context.Database.EnsureCreated());
            context.Add(row);
            context.SaveChanges();
        }
        using (var context = factory.CreateDbContext())
            Assert.Equivalent(row, context.Find(row.GetType(), key));
    }
}
