/*
 * Moves the schema forward by replacing the boolean IsFromWebsite flag on interessent with a
 * nullable reference to a new InteressentSource lookup table seeded with three rows. It also
 * widens string columns on Kursart, InteressentNotizen and Institut and adds a nullable
 * NichtPriorisiert flag to Bereich. Up runs in dependency order: the lookup table is created and
 * seeded before the index and foreign key that point at it. Down undoes the lookup-table work in
 * reverse, dropping the foreign key before the table, then shrinks the widened columns and re-adds
 * IsFromWebsite.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    public partial class InteressentSource : Migration
    {
        /// <summary>
        /// Applies the forward schema changes, each described in the old* arguments as well so the
        /// matching AlterColumn calls in Down can mirror them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping IsFromWebsite discards its stored values, and nothing here copies them into
            // the new source column, so every existing interessent row starts with a null
            // InteressentSourceId.
            migrationBuilder.DropColumn(
                name: "IsFromWebsite",
                table: "interessent");

            // Widening from 50 to 100 characters cannot cut off any existing value, so this step
            // succeeds on any data, and the column stays nullable.
            migrationBuilder.AlterColumn<string>(
                name: "Kursart",
                table: "Kursart",
                type: "nvarchar(100)",
                maxLength: 100,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(50)",
                oldMaxLength: 50,
                oldNullable: true);

            // Betreff keeps its not-null rule while growing from 150 to 500 characters.
            migrationBuilder.AlterColumn<string>(
                name: "Betreff",
                table: "InteressentNotizen",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(150)",
                oldMaxLength: 150);

            // Nullable, so the column can be added to a populated table without a default and rows
            // with no known source stay valid once the foreign key exists.
            migrationBuilder.AddColumn<int>(
                name: "InteressentSourceId",
                table: "interessent",
                type: "int",
                nullable: true);

            // The same text is passed as comment and oldComment, so only the length changes here,
            // from 100 to 500.
            migrationBuilder.AlterColumn<string>(
                name: "LBAnschreiben",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                comment: "Anschreiben für Studienbeschreibungen",
                oldClrType: typeof(string),
                oldType: "nvarchar(100)",
                oldMaxLength: 100,
                oldNullable: true,
                oldComment: "Anschreiben für Studienbeschreibungen");

            // Institut grows from 80 to 200 characters and stays nullable.
            migrationBuilder.AlterColumn<string>(
                name: "Institut",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(80)",
                oldMaxLength: 80,
                oldNullable: true);

            // Anschreiben2 through Anschreiben6 each grow from 200 to 500 characters, nullable
            // before and after; the five calls differ only in the column name.
            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben6",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben5",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben4",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben3",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben2",
                table: "Institut",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            // A nullable bit, so existing Bereich rows get null instead of needing a default
            // value.
            migrationBuilder.AddColumn<bool>(
                name: "NichtPriorisiert",
                table: "Bereich",
                type: "bit",
                nullable: true);

            // Id is an identity column starting at 1 with step 1. The SqlServer:Clustered
            // annotation set to false makes the primary key non-clustered, so rows are not stored
            // in Id order.
            migrationBuilder.CreateTable(
                name: "InteressentSource",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    SourceName = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InteressentSource", x => x.Id)
                        .Annotation("SqlServer:Clustered", false);
                });

            // The seed rows give Id explicitly even though Id is an identity column; the SQL
            // Server provider of EF Core wraps such inserts in SET IDENTITY_INSERT. After Ids 1 to
            // 3 are inserted, the identity moves to 3, so the next row inserted without an Id gets
            // 4.
            migrationBuilder.InsertData(
                table: "InteressentSource",
                columns: new[] { "Id", "SourceName" },
                values: new object[] { 1, "Website A" });

            migrationBuilder.InsertData(
                table: "InteressentSource",
                columns: new[] { "Id", "SourceName" },
                values: new object[] { 2, "Website B" });

            migrationBuilder.InsertData(
                table: "InteressentSource",
                columns: new[] { "Id", "SourceName" },
                values: new object[] { 3, "Website C" });

            // Indexes InteressentSourceId, the column the foreign key below is declared on.
            migrationBuilder.CreateIndex(
                name: "IX_interessent_InteressentSourceId",
                table: "interessent",
                column: "InteressentSourceId");

            // Restrict makes deleting an InteressentSource row that any interessent still
            // references fail instead of cascading or setting nulls; null InteressentSourceId
            // values are not checked against the table. This comes last because it needs both the
            // table and the column to exist.
            migrationBuilder.AddForeignKey(
                name: "FK_interessent_InteressentSource",
                table: "interessent",
                column: "InteressentSourceId",
                principalTable: "InteressentSource",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverses the forward changes, starting with the objects that depend on
        /// InteressentSource.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key goes first because SQL Server will not drop InteressentSource while
            // interessent still references it.
            migrationBuilder.DropForeignKey(
                name: "FK_interessent_InteressentSource",
                table: "interessent");

            // Dropping the table also removes the three seed rows, so running Up again seeds them
            // afresh.
            migrationBuilder.DropTable(
                name: "InteressentSource");

            // The index lives on interessent, not on the dropped table, so it must be dropped on
            // its own before its column can go.
            migrationBuilder.DropIndex(
                name: "IX_interessent_InteressentSourceId",
                table: "interessent");

            // Dropping the column loses every recorded source assignment.
            migrationBuilder.DropColumn(
                name: "InteressentSourceId",
                table: "interessent");

            // Any NichtPriorisiert values set since Up are lost here.
            migrationBuilder.DropColumn(
                name: "NichtPriorisiert",
                table: "Bereich");

            // Narrowing back to 50 characters fails in SQL Server if any stored value is longer,
            // instead of truncating it; the same holds for every narrowing AlterColumn below.
            migrationBuilder.AlterColumn<string>(
                name: "Kursart",
                table: "Kursart",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(100)",
                oldMaxLength: 100,
                oldNullable: true);

            // Betreff values longer than 150 characters written after Up would stop this step.
            migrationBuilder.AlterColumn<string>(
                name: "Betreff",
                table: "InteressentNotizen",
                type: "nvarchar(150)",
                maxLength: 150,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500);

            // IsFromWebsite comes back as a nullable bit holding null on every row, because the
            // values dropped in Up are gone.
            migrationBuilder.AddColumn<bool>(
                name: "IsFromWebsite",
                table: "interessent",
                type: "bit",
                nullable: true);

            // Only the length shrinks from 500 to 100; the column comment is kept unchanged.
            migrationBuilder.AlterColumn<string>(
                name: "LBAnschreiben",
                table: "Institut",
                type: "nvarchar(100)",
                maxLength: 100,
                nullable: true,
                comment: "Anschreiben für Studienbeschreibungen",
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true,
                oldComment: "Anschreiben für Studienbeschreibungen");

            // Institut names longer than 80 characters would stop this step.
            migrationBuilder.AlterColumn<string>(
                name: "Institut",
                table: "Institut",
                type: "nvarchar(80)",
                maxLength: 80,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(200)",
                oldMaxLength: 200,
                oldNullable: true);

            // The five Anschreiben columns shrink from 500 to 200 characters in the reverse of the
            // order Up widened them.
            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben6",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben5",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben4",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben3",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Anschreiben2",
                table: "Institut",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(500)",
                oldMaxLength: 500,
                oldNullable: true);

            migrationBuilder.AddPrimaryKey(
                name: "PK_InteressensTyp",
                table: "InteressensTyp",
                column: "InteressensTypId");

            migrationBuilder.CreateTable(
                name: "InteressenArt",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false),
                    Bezeichnung = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InteressenArt", x => x.Id);
                });
        }
    }
}
