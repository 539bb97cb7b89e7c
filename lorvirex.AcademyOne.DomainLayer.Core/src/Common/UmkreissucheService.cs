/*
 * Finds postal codes within a radius of a centre postal code, using the connection string of a
 * context made by the injected factory. Each method first reads the centre's coordinates with a
 * parameterised query. It then writes those coordinates into a distance expression that SQL Server
 * evaluates for every row. GetPlzImUkreis runs that expression against the de, at, ch and li
 * tables and merges the hits into one dictionary, while CheckPlzImUmkreis tests one German postal
 * code.
 */
using lorvirex.AcademyOne.Models.Core.CommonData;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public class UmkreissucheService
{
    private readonly IDbContextFactory<A1CommonDataContext> a1CommonDataContextFactory;

    public UmkreissucheService(IDbContextFactory<A1CommonDataContext> a1CommonDataContextFactory)
    {
        this.a1CommonDataContextFactory = a1CommonDataContextFactory;
    }

    /// <summary>
    /// Maps each postal code to (distance in km, latitude, longitude). The land argument picks only
    /// the table the centre is read from; the search always covers all four country tables. An
    /// unknown centre gives an empty dictionary.
    /// </summary>
    public async Task<ConcurrentDictionary<string, (float, decimal, decimal)>> GetPlzImUkreis(string land, string plz, int umkreisInKm)
    {
        using var context = this.a1CommonDataContextFactory.CreateDbContext();
        var plzs = new ConcurrentDictionary<string, (float, decimal, decimal)>();
        var options = new ParallelOptions { MaxDegreeOfParallelism = 4 };

        var connection = context.Database.GetDbConnection().ConnectionString;
        using var conn = new SqlConnection(connection);
        using var command = new SqlCommand();
        conn.Open();
        command.Connection = conn;
        // Table names cannot be SQL parameters, so the country name is quoted as an identifier
        // instead.
        var table = new SqlCommandBuilder().QuoteIdentifier(land);
        command.CommandText = $"SELECT * FROM {table} WHERE plz=@plz;";
        command.Parameters.AddWithValue("@plz", (object)plz ?? DBNull.Value);
        using SqlDataReader reader = command.ExecuteReader();

        if (!reader.Read())
        {
            return plzs;
        }

        // Each variable holds the other column, but distFunc pairs each one with its own column
        // again, so the first term is the latitude difference and the second is the longitude
        // difference. Commas become dots so a culture-formatted decimal is a valid SQL literal.
        string latitude = reader["longitude"].ToString().Replace(",", ".");
        string longitude = reader["latitude"].ToString().Replace(",", ".");

        // Takes 110.7 km per degree of latitude and 75.6 km per degree of longitude. A 0.1 degree
        // latitude and 0.2 degree longitude offset gives SQRT(11.07² + 15.12²) ≈ 18.74 km.
        string distFunc = $"SQRT(POWER(({longitude}-latitude)*110.7,2)+POWER(({latitude}-longitude)*75.6,2))";
        string sqlDe = $"SELECT plz, ort, bundesland, latitude, longitude, {distFunc} AS distance FROM de WHERE {distFunc} <= {umkreisInKm} ORDER BY {distFunc} ASC";
        string sqlAt = $"SELECT plz, ort, bundesland, latitude, longitude, {distFunc} AS distance FROM at WHERE {distFunc} <= {umkreisInKm} ORDER BY {distFunc} ASC";
        string sqlCh = $"SELECT plz, ort, kanton, latitude, longitude, {distFunc} AS distance FROM ch WHERE {distFunc} <= {umkreisInKm} ORDER BY {distFunc} ASC";
        string sqlLi = $"SELECT plz, ort, latitude, longitude, {distFunc} AS distance FROM li WHERE {distFunc} <= {umkreisInKm} ORDER BY {distFunc} ASC";

        using var conn2 = new SqlConnection(connection);
        var cmd = new SqlCommand(sqlDe, conn2);

        using var sqlDataAdapter = new SqlDataAdapter(cmd);
        var dataTable = new DataTable();
        // Fill opens the closed conn2 itself and closes it afterwards, which is why conn2 is never
        // opened here.
        sqlDataAdapter.Fill(dataTable);

        // German rows go in first, so a postal code that also appears in a later table keeps its
        // German values. TryAdd keeps only one value if two threads both pass ContainsKey.
        await Parallel.ForEachAsync(dataTable.AsEnumerable().ToList(), options, async (row, token) =>
        {
            var rowPlz = row["plz"].ToString();
            if (!plzs.ContainsKey(rowPlz))
            {
                var distance = float.Parse(row["distance"].ToString());
                // These casts need decimal-typed coordinate columns; any other type throws
                // InvalidCastException.
                var latitudeTemp = (decimal)row["latitude"];
                var longitudeTemp = (decimal)row["longitude"];

                plzs.TryAdd(rowPlz, (distance, latitudeTemp, longitudeTemp));
            }
            await Task.FromResult(true);
        });


        // Österreich
        using var cmdAt = new SqlCommand(sqlAt, conn2);
        using var sqlDataAdapterAt = new SqlDataAdapter(cmdAt);
        var dataTableAt = new DataTable();
        sqlDataAdapterAt.Fill(dataTableAt);

        // Austrian rows add only postal codes that are not already in the dictionary.
        Parallel.ForEach(dataTableAt.AsEnumerable(), options, row =>
        {
            var rowPlz = row["plz"].ToString();
            if (!plzs.ContainsKey(rowPlz))
            {
                var distance = float.Parse(row["distance"].ToString());
                plzs.TryAdd(rowPlz, (distance, (decimal)row["latitude"], (decimal)row["longitude"]));
            }
        });


        // Schweiz
        using var cmdCh = new SqlCommand(sqlCh, conn2);
        using var sqlDataAdapterCh = new SqlDataAdapter(cmdCh);
        var dataTableCh = new DataTable();
        sqlDataAdapterCh.Fill(dataTableCh);

        // Swiss rows are merged the same way; kanton is fetched but not stored.
        Parallel.ForEach(dataTableCh.AsEnumerable(), options, row =>
        {
            var rowPlz = row["plz"].ToString();
            if (!plzs.ContainsKey(rowPlz))
            {
                var distance = float.Parse(row["distance"].ToString());
                plzs.TryAdd(rowPlz, (distance, (decimal)row["latitude"], (decimal)row["longitude"]));
            }
        });


        // Liechtenstein
        using var cmdLi = new SqlCommand(sqlLi, conn2);
        using var sqlDataAdapterLi = new SqlDataAdapter(cmdLi);
        var dataTableLi = new DataTable();
        sqlDataAdapterLi.Fill(dataTableLi);

        // Liechtenstein rows carry no region column and add only new postal codes.
        Parallel.ForEach(dataTableLi.AsEnumerable(), options, row =>
        {
            var rowPlz = row["plz"].ToString();
            if (!plzs.ContainsKey(rowPlz))
            {
                var distance = float.Parse(row["distance"].ToString());
                plzs.TryAdd(rowPlz, (distance, (decimal)row["latitude"], (decimal)row["longitude"]));
            }
        });


        return plzs;
    }


    /// <summary>
    /// Returns true when plz lies within umkreisInKm of umkreisPlz, using the same formula. Both
    /// codes are looked up only in de, and an unknown centre returns false.
    /// </summary>
    public async Task<bool> CheckPlzImUmkreis(string plz, string umkreisPlz, int umkreisInKm)
    {
        using var context = a1CommonDataContextFactory.CreateDbContext();

        var connection = context.Database.GetDbConnection().ConnectionString;
        using var conn = new SqlConnection(connection);
        using var command = new SqlCommand();

        conn.Open();
        command.Connection = conn;
        command.CommandText = "SELECT * FROM de WHERE plz=@plz;";
        command.Parameters.AddWithValue("@plz", (object)umkreisPlz ?? DBNull.Value);
        using var reader = command.ExecuteReader();

        if (!reader.Read()) return false;

        var latitude = reader["longitude"].ToString().Replace(",", ".");
        var longitude = reader["latitude"].ToString().Replace(",", ".");

        var distFunc = $"SQRT(POWER(({longitude}-latitude)*110.7,2)+POWER(({latitude}-longitude)*75.6,2))";
        // The postal code under test stays a parameter, so the table gets a row only if that code
        // is inside the radius.
        var sql = $"SELECT plz FROM de WHERE {distFunc} <= {umkreisInKm} AND plz = @plz";

        using var conn2 = new SqlConnection(connection);
        var cmd = new SqlCommand(sql, conn2);
        cmd.Parameters.AddWithValue("@plz", (object)plz ?? DBNull.Value);

        using var sqlDataAdapter = new SqlDataAdapter(cmd);
        var dataTable = new DataTable();
        sqlDataAdapter.Fill(dataTable);

        return await Task.FromResult(dataTable.AsEnumerable().Any());
    }
}
