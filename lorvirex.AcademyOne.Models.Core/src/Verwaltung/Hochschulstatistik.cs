/*
 * Maps one row of the Hochschulstatistik table with Entity Framework Core, identified by the pair
 * of a student number and a course key. Each row holds 199 numbered pairs of columns, EF001 to
 * EF199, plus two nullable flags and a nullable timestamp. In every pair the plain column is
 * capped at 100 characters and its Wert partner has no declared limit. The same two key columns
 * are also the foreign key to a StudentKur row. Because of that, each StudentKur key can own at
 * most one row here, and the navigation property links the two entities in both directions.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// The attribute lists the key columns in order, STUDID then KURSKEY, and EF Core builds the
/// composite key in that order. Rows are unique only as a pair. For example, (42, "A") and (42,
/// "B") can both exist, but a second insert of (42, "A") breaks the primary key. The ForeignKey
/// list below must name the columns in this same order.
/// </summary>
[PrimaryKey("STUDID", "KURSKEY")]
[Table("Hochschulstatistik")]
public class Hochschulstatistik
{
    /// <summary>
    /// The column is a non-nullable int, so a row that is never given an id is tracked with 0. That
    /// 0 still counts as a key value and forms a real pair with KURSKEY. Changing the id of a
    /// tracked entity means changing its key, which EF Core does not allow in place. The row has to
    /// be removed and added again instead.
    /// </summary>
    [Key]
    public int STUDID { get; set; }

    /// <summary>
    /// StringLength(50) sets both the column's maximum length and the validation limit for this
    /// half of the key. The null! initializer only silences nullable warnings, so the value is
    /// still null until a caller assigns it or EF Core loads it. A key column cannot hold null,
    /// which means the value must be set before the entity is added to a context.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    /// <summary>
    /// A nullable bool gives three states: null, false and true. Null and false are different
    /// stored values. Any query that filters on false will not match rows that were never set, so a
    /// maintainer who needs both must also test for null.
    /// </summary>
    public bool? DatenVerarbeitet { get; set; }

    /// <summary>
    /// Opens the numbered pairs, which all follow one pattern. The EFnnn column has a 100-character
    /// limit and the EFnnnWert column below it has none. Every member of both kinds is a nullable
    /// string, so any pair can be empty without affecting the rest of the row. Each pair is its own
    /// column in the table, so reading or writing one field means naming its property directly.
    /// </summary>
    [StringLength(100)]
    public string? EF001 { get; set; }

    /// <summary>
    /// No StringLength is declared on the Wert columns. Their column type therefore comes from the
    /// database provider's default for unbounded strings, for example nvarchar(max) on SQL Server.
    /// Validation enforces no length limit either.
    /// </summary>
    public string? EF001Wert { get; set; }

    /// <summary>
    /// The number in each property name is always padded to three digits, so the columns sort in
    /// numeric order even when compared as text. For example, EF002 comes before EF010, and both
    /// come before EF100.
    /// </summary>
    [StringLength(100)]
    public string? EF002 { get; set; }

    public string? EF002Wert { get; set; }

    [StringLength(100)]
    public string? EF003 { get; set; }

    public string? EF003Wert { get; set; }

    [StringLength(100)]
    public string? EF004 { get; set; }

    public string? EF004Wert { get; set; }

    [StringLength(100)]
    public string? EF005 { get; set; }

    public string? EF005Wert { get; set; }

    [StringLength(100)]
    public string? EF006 { get; set; }

    public string? EF006Wert { get; set; }

    [StringLength(100)]
    public string? EF007 { get; set; }

    public string? EF007Wert { get; set; }

    [StringLength(100)]
    public string? EF008 { get; set; }

    public string? EF008Wert { get; set; }

    [StringLength(100)]
    public string? EF009 { get; set; }

    public string? EF009Wert { get; set; }

    [StringLength(100)]
    public string? EF010 { get; set; }

    public string? EF010Wert { get; set; }

    [StringLength(100)]
    public string? EF011 { get; set; }

    public string? EF011Wert { get; set; }

    [StringLength(100)]
    public string? EF012 { get; set; }

    public string? EF012Wert { get; set; }

    [StringLength(100)]
    public string? EF013 { get; set; }

    public string? EF013Wert { get; set; }

    [StringLength(100)]
    public string? EF014 { get; set; }

    public string? EF014Wert { get; set; }

    [StringLength(100)]
    public string? EF015 { get; set; }

    public string? EF015Wert { get; set; }

    [StringLength(100)]
    public string? EF016 { get; set; }

    public string? EF016Wert { get; set; }

    [StringLength(100)]
    public string? EF017 { get; set; }

    public string? EF017Wert { get; set; }

    [StringLength(100)]
    public string? EF018 { get; set; }

    public string? EF018Wert { get; set; }

    [StringLength(100)]
    public string? EF019 { get; set; }

    public string? EF019Wert { get; set; }

    [StringLength(100)]
    public string? EF020 { get; set; }

    public string? EF020Wert { get; set; }

    [StringLength(100)]
    public string? EF021 { get; set; }

    public string? EF021Wert { get; set; }

    [StringLength(100)]
    public string? EF022 { get; set; }

    public string? EF022Wert { get; set; }

    [StringLength(100)]
    public string? EF023 { get; set; }

    public string? EF023Wert { get; set; }

    [StringLength(100)]
    public string? EF024 { get; set; }

    public string? EF024Wert { get; set; }

    [StringLength(100)]
    public string? EF025 { get; set; }

    public string? EF025Wert { get; set; }

    [StringLength(100)]
    public string? EF026 { get; set; }

    public string? EF026Wert { get; set; }

    [StringLength(100)]
    public string? EF027 { get; set; }

    public string? EF027Wert { get; set; }

    [StringLength(100)]
    public string? EF028 { get; set; }

    public string? EF028Wert { get; set; }

    [StringLength(100)]
    public string? EF029 { get; set; }

    public string? EF029Wert { get; set; }

    [StringLength(100)]
    public string? EF030 { get; set; }

    public string? EF030Wert { get; set; }

    [StringLength(100)]
    public string? EF031 { get; set; }

    public string? EF031Wert { get; set; }

    [StringLength(100)]
    public string? EF032 { get; set; }

    public string? EF032Wert { get; set; }

    [StringLength(100)]
    public string? EF033 { get; set; }

    public string? EF033Wert { get; set; }

    [StringLength(100)]
    public string? EF034 { get; set; }

    public string? EF034Wert { get; set; }

    [StringLength(100)]
    public string? EF035 { get; set; }

    public string? EF035Wert { get; set; }

    [StringLength(100)]
    public string? EF036 { get; set; }

    public string? EF036Wert { get; set; }

    [StringLength(100)]
    public string? EF037 { get; set; }

    public string? EF037Wert { get; set; }

    [StringLength(100)]
    public string? EF038 { get; set; }

    public string? EF038Wert { get; set; }

    [StringLength(100)]
    public string? EF039 { get; set; }

    public string? EF039Wert { get; set; }

    [StringLength(100)]
    public string? EF040 { get; set; }

    public string? EF040Wert { get; set; }

    [StringLength(100)]
    public string? EF041 { get; set; }

    public string? EF041Wert { get; set; }

    [StringLength(100)]
    public string? EF042 { get; set; }

    public string? EF042Wert { get; set; }

    [StringLength(100)]
    public string? EF043 { get; set; }

    public string? EF043Wert { get; set; }

    [StringLength(100)]
    public string? EF044 { get; set; }

    public string? EF044Wert { get; set; }

    [StringLength(100)]
    public string? EF045 { get; set; }

    public string? EF045Wert { get; set; }

    [StringLength(100)]
    public string? EF046 { get; set; }

    public string? EF046Wert { get; set; }

    [StringLength(100)]
    public string? EF047 { get; set; }

    public string? EF047Wert { get; set; }

    [StringLength(100)]
    public string? EF048 { get; set; }

    public string? EF048Wert { get; set; }

    [StringLength(100)]
    public string? EF049 { get; set; }

    public string? EF049Wert { get; set; }

    /// <summary>
    /// This pair sits at the midpoint of the range. Because the pairs have no collection behind
    /// them, any code that reads them in bulk must go through reflection or list the names
    /// explicitly. Code that builds names such as "EF" + n.ToString("D3") + "Wert" produces
    /// "EF050Wert" for n = 50.
    /// </summary>
    [StringLength(100)]
    public string? EF050 { get; set; }

    public string? EF050Wert { get; set; }

    [StringLength(100)]
    public string? EF051 { get; set; }

    public string? EF051Wert { get; set; }

    [StringLength(100)]
    public string? EF052 { get; set; }

    public string? EF052Wert { get; set; }

    [StringLength(100)]
    public string? EF053 { get; set; }

    public string? EF053Wert { get; set; }

    [StringLength(100)]
    public string? EF054 { get; set; }

    public string? EF054Wert { get; set; }

    [StringLength(100)]
    public string? EF055 { get; set; }

    public string? EF055Wert { get; set; }

    [StringLength(100)]
    public string? EF056 { get; set; }

    public string? EF056Wert { get; set; }

    [StringLength(100)]
    public string? EF057 { get; set; }

    public string? EF057Wert { get; set; }

    [StringLength(100)]
    public string? EF058 { get; set; }

    public string? EF058Wert { get; set; }

    [StringLength(100)]
    public string? EF059 { get; set; }

    public string? EF059Wert { get; set; }

    [StringLength(100)]
    public string? EF060 { get; set; }

    public string? EF060Wert { get; set; }

    [StringLength(100)]
    public string? EF061 { get; set; }

    public string? EF061Wert { get; set; }

    [StringLength(100)]
    public string? EF062 { get; set; }

    public string? EF062Wert { get; set; }

    [StringLength(100)]
    public string? EF063 { get; set; }

    public string? EF063Wert { get; set; }

    [StringLength(100)]
    public string? EF064 { get; set; }

    public string? EF064Wert { get; set; }

    [StringLength(100)]
    public string? EF065 { get; set; }

    public string? EF065Wert { get; set; }

    [StringLength(100)]
    public string? EF066 { get; set; }

    public string? EF066Wert { get; set; }

    [StringLength(100)]
    public string? EF067 { get; set; }

    public string? EF067Wert { get; set; }

    [StringLength(100)]
    public string? EF068 { get; set; }

    public string? EF068Wert { get; set; }

    [StringLength(100)]
    public string? EF069 { get; set; }

    public string? EF069Wert { get; set; }

    [StringLength(100)]
    public string? EF070 { get; set; }

    public string? EF070Wert { get; set; }

    [StringLength(100)]
    public string? EF071 { get; set; }

    public string? EF071Wert { get; set; }

    [StringLength(100)]
    public string? EF072 { get; set; }

    public string? EF072Wert { get; set; }

    [StringLength(100)]
    public string? EF073 { get; set; }

    public string? EF073Wert { get; set; }

    [StringLength(100)]
    public string? EF074 { get; set; }

    public string? EF074Wert { get; set; }

    [StringLength(100)]
    public string? EF075 { get; set; }

    public string? EF075Wert { get; set; }

    [StringLength(100)]
    public string? EF076 { get; set; }

    public string? EF076Wert { get; set; }

    [StringLength(100)]
    public string? EF077 { get; set; }

    public string? EF077Wert { get; set; }

    [StringLength(100)]
    public string? EF078 { get; set; }

    public string? EF078Wert { get; set; }

    [StringLength(100)]
    public string? EF079 { get; set; }

    public string? EF079Wert { get; set; }

    [StringLength(100)]
    public string? EF080 { get; set; }

    public string? EF080Wert { get; set; }

    [StringLength(100)]
    public string? EF081 { get; set; }

    public string? EF081Wert { get; set; }

    [StringLength(100)]
    public string? EF082 { get; set; }

    public string? EF082Wert { get; set; }

    [StringLength(100)]
    public string? EF083 { get; set; }

    public string? EF083Wert { get; set; }

    [StringLength(100)]
    public string? EF084 { get; set; }

    public string? EF084Wert { get; set; }

    [StringLength(100)]
    public string? EF085 { get; set; }

    public string? EF085Wert { get; set; }

    [StringLength(100)]
    public string? EF086 { get; set; }

    public string? EF086Wert { get; set; }

    [StringLength(100)]
    public string? EF087 { get; set; }

    public string? EF087Wert { get; set; }

    [StringLength(100)]
    public string? EF088 { get; set; }

    public string? EF088Wert { get; set; }

    [StringLength(100)]
    public string? EF089 { get; set; }

    public string? EF089Wert { get; set; }

    [StringLength(100)]
    public string? EF090 { get; set; }

    public string? EF090Wert { get; set; }

    [StringLength(100)]
    public string? EF091 { get; set; }

    public string? EF091Wert { get; set; }

    [StringLength(100)]
    public string? EF092 { get; set; }

    public string? EF092Wert { get; set; }

    [StringLength(100)]
    public string? EF093 { get; set; }

    public string? EF093Wert { get; set; }

    [StringLength(100)]
    public string? EF094 { get; set; }

    public string? EF094Wert { get; set; }

    [StringLength(100)]
    public string? EF095 { get; set; }

    public string? EF095Wert { get; set; }

    [StringLength(100)]
    public string? EF096 { get; set; }

    public string? EF096Wert { get; set; }

    [StringLength(100)]
    public string? EF097 { get; set; }

    public string? EF097Wert { get; set; }

    [StringLength(100)]
    public string? EF098 { get; set; }

    public string? EF098Wert { get; set; }

    [StringLength(100)]
    public string? EF099 { get; set; }

    public string? EF099Wert { get; set; }

    /// <summary>
    /// EF100 is the first number that needs all three digits without a leading zero. The padding
    /// keeps the width at three characters, so EF100 still sorts after EF099 in any ordering by
    /// column name.
    /// </summary>
    [StringLength(100)]
    public string? EF100 { get; set; }

    public string? EF100Wert { get; set; }

    [StringLength(100)]
    public string? EF101 { get; set; }

    public string? EF101Wert { get; set; }

    [StringLength(100)]
    public string? EF102 { get; set; }

    public string? EF102Wert { get; set; }

    [StringLength(100)]
    public string? EF103 { get; set; }

    public string? EF103Wert { get; set; }

    [StringLength(100)]
    public string? EF104 { get; set; }

    public string? EF104Wert { get; set; }

    [StringLength(100)]
    public string? EF105 { get; set; }

    public string? EF105Wert { get; set; }

    [StringLength(100)]
    public string? EF106 { get; set; }

    public string? EF106Wert { get; set; }

    [StringLength(100)]
    public string? EF107 { get; set; }

    public string? EF107Wert { get; set; }

    [StringLength(100)]
    public string? EF108 { get; set; }

    public string? EF108Wert { get; set; }

    [StringLength(100)]
    public string? EF109 { get; set; }

    public string? EF109Wert { get; set; }

    [StringLength(100)]
    public string? EF110 { get; set; }

    public string? EF110Wert { get; set; }

    [StringLength(100)]
    public string? EF111 { get; set; }

    public string? EF111Wert { get; set; }

    [StringLength(100)]
    public string? EF112 { get; set; }

    public string? EF112Wert { get; set; }

    [StringLength(100)]
    public string? EF113 { get; set; }

    public string? EF113Wert { get; set; }

    [StringLength(100)]
    public string? EF114 { get; set; }

    public string? EF114Wert { get; set; }

    [StringLength(100)]
    public string? EF115 { get; set; }

    public string? EF115Wert { get; set; }

    [StringLength(100)]
    public string? EF116 { get; set; }

    public string? EF116Wert { get; set; }

    [StringLength(100)]
    public string? EF117 { get; set; }

    public string? EF117Wert { get; set; }

    [StringLength(100)]
    public string? EF118 { get; set; }

    public string? EF118Wert { get; set; }

    [StringLength(100)]
    public string? EF119 { get; set; }

    public string? EF119Wert { get; set; }

    [StringLength(100)]
    public string? EF120 { get; set; }

    public string? EF120Wert { get; set; }

    [StringLength(100)]
    public string? EF121 { get; set; }

    public string? EF121Wert { get; set; }

    [StringLength(100)]
    public string? EF122 { get; set; }

    public string? EF122Wert { get; set; }

    [StringLength(100)]
    public string? EF123 { get; set; }

    public string? EF123Wert { get; set; }

    [StringLength(100)]
    public string? EF124 { get; set; }

    public string? EF124Wert { get; set; }

    [StringLength(100)]
    public string? EF125 { get; set; }

    public string? EF125Wert { get; set; }

    [StringLength(100)]
    public string? EF126 { get; set; }

    public string? EF126Wert { get; set; }

    [StringLength(100)]
    public string? EF127 { get; set; }

    public string? EF127Wert { get; set; }

    [StringLength(100)]
    public string? EF128 { get; set; }

    public string? EF128Wert { get; set; }

    [StringLength(100)]
    public string? EF129 { get; set; }

    public string? EF129Wert { get; set; }

    [StringLength(100)]
    public string? EF130 { get; set; }

    public string? EF130Wert { get; set; }

    [StringLength(100)]
    public string? EF131 { get; set; }

    public string? EF131Wert { get; set; }

    [StringLength(100)]
    public string? EF132 { get; set; }

    public string? EF132Wert { get; set; }

    [StringLength(100)]
    public string? EF133 { get; set; }

    public string? EF133Wert { get; set; }

    [StringLength(100)]
    public string? EF134 { get; set; }

    public string? EF134Wert { get; set; }

    [StringLength(100)]
    public string? EF135 { get; set; }

    public string? EF135Wert { get; set; }

    [StringLength(100)]
    public string? EF136 { get; set; }

    public string? EF136Wert { get; set; }

    [StringLength(100)]
    public string? EF137 { get; set; }

    public string? EF137Wert { get; set; }

    [StringLength(100)]
    public string? EF138 { get; set; }

    public string? EF138Wert { get; set; }

    [StringLength(100)]
    public string? EF139 { get; set; }

    public string? EF139Wert { get; set; }

    [StringLength(100)]
    public string? EF140 { get; set; }

    public string? EF140Wert { get; set; }

    [StringLength(100)]
    public string? EF141 { get; set; }

    public string? EF141Wert { get; set; }

    [StringLength(100)]
    public string? EF142 { get; set; }

    public string? EF142Wert { get; set; }

    [StringLength(100)]
    public string? EF143 { get; set; }

    public string? EF143Wert { get; set; }

    [StringLength(100)]
    public string? EF144 { get; set; }

    public string? EF144Wert { get; set; }

    [StringLength(100)]
    public string? EF145 { get; set; }

    public string? EF145Wert { get; set; }

    [StringLength(100)]
    public string? EF146 { get; set; }

    public string? EF146Wert { get; set; }

    [StringLength(100)]
    public string? EF147 { get; set; }

    public string? EF147Wert { get; set; }

    [StringLength(100)]
    public string? EF148 { get; set; }

    public string? EF148Wert { get; set; }

    [StringLength(100)]
    public string? EF149 { get; set; }

    public string? EF149Wert { get; set; }

    [StringLength(100)]
    public string? EF150 { get; set; }

    public string? EF150Wert { get; set; }

    [StringLength(100)]
    public string? EF151 { get; set; }

    public string? EF151Wert { get; set; }

    [StringLength(100)]
    public string? EF152 { get; set; }

    public string? EF152Wert { get; set; }

    [StringLength(100)]
    public string? EF153 { get; set; }

    public string? EF153Wert { get; set; }

    [StringLength(100)]
    public string? EF154 { get; set; }

    public string? EF154Wert { get; set; }

    [StringLength(100)]
    public string? EF155 { get; set; }

    public string? EF155Wert { get; set; }

    [StringLength(100)]
    public string? EF156 { get; set; }

    public string? EF156Wert { get; set; }

    [StringLength(100)]
    public string? EF157 { get; set; }

    public string? EF157Wert { get; set; }

    [StringLength(100)]
    public string? EF158 { get; set; }

    public string? EF158Wert { get; set; }

    [StringLength(100)]
    public string? EF159 { get; set; }

    public string? EF159Wert { get; set; }

    [StringLength(100)]
    public string? EF160 { get; set; }

    public string? EF160Wert { get; set; }

    [StringLength(100)]
    public string? EF161 { get; set; }

    public string? EF161Wert { get; set; }

    [StringLength(100)]
    public string? EF162 { get; set; }

    public string? EF162Wert { get; set; }

    [StringLength(100)]
    public string? EF163 { get; set; }

    public string? EF163Wert { get; set; }

    [StringLength(100)]
    public string? EF164 { get; set; }

    public string? EF164Wert { get; set; }

    [StringLength(100)]
    public string? EF165 { get; set; }

    public string? EF165Wert { get; set; }

    [StringLength(100)]
    public string? EF166 { get; set; }

    public string? EF166Wert { get; set; }

    [StringLength(100)]
    public string? EF167 { get; set; }

    public string? EF167Wert { get; set; }

    [StringLength(100)]
    public string? EF168 { get; set; }

    public string? EF168Wert { get; set; }

    [StringLength(100)]
    public string? EF169 { get; set; }

    public string? EF169Wert { get; set; }

    [StringLength(100)]
    public string? EF170 { get; set; }

    public string? EF170Wert { get; set; }

    [StringLength(100)]
    public string? EF171 { get; set; }

    public string? EF171Wert { get; set; }

    [StringLength(100)]
    public string? EF172 { get; set; }

    public string? EF172Wert { get; set; }

    [StringLength(100)]
    public string? EF173 { get; set; }

    public string? EF173Wert { get; set; }

    [StringLength(100)]
    public string? EF174 { get; set; }

    public string? EF174Wert { get; set; }

    [StringLength(100)]
    public string? EF175 { get; set; }

    public string? EF175Wert { get; set; }

    [StringLength(100)]
    public string? EF176 { get; set; }

    public string? EF176Wert { get; set; }

    [StringLength(100)]
    public string? EF177 { get; set; }

    public string? EF177Wert { get; set; }

    [StringLength(100)]
    public string? EF178 { get; set; }

    public string? EF178Wert { get; set; }

    [StringLength(100)]
    public string? EF179 { get; set; }

    public string? EF179Wert { get; set; }

    [StringLength(100)]
    public string? EF180 { get; set; }

    public string? EF180Wert { get; set; }

    [StringLength(100)]
    public string? EF181 { get; set; }

    public string? EF181Wert { get; set; }

    [StringLength(100)]
    public string? EF182 { get; set; }

    public string? EF182Wert { get; set; }

    [StringLength(100)]
    public string? EF183 { get; set; }

    public string? EF183Wert { get; set; }

    [StringLength(100)]
    public string? EF184 { get; set; }

    public string? EF184Wert { get; set; }

    [StringLength(100)]
    public string? EF185 { get; set; }

    public string? EF185Wert { get; set; }

    [StringLength(100)]
    public string? EF186 { get; set; }

    public string? EF186Wert { get; set; }

    [StringLength(100)]
    public string? EF187 { get; set; }

    public string? EF187Wert { get; set; }

    [StringLength(100)]
    public string? EF188 { get; set; }

    public string? EF188Wert { get; set; }

    [StringLength(100)]
    public string? EF189 { get; set; }

    public string? EF189Wert { get; set; }

    [StringLength(100)]
    public string? EF190 { get; set; }

    public string? EF190Wert { get; set; }

    [StringLength(100)]
    public string? EF191 { get; set; }

    public string? EF191Wert { get; set; }

    [StringLength(100)]
    public string? EF192 { get; set; }

    public string? EF192Wert { get; set; }

    [StringLength(100)]
    public string? EF193 { get; set; }

    public string? EF193Wert { get; set; }

    [StringLength(100)]
    public string? EF194 { get; set; }

    public string? EF194Wert { get; set; }

    [StringLength(100)]
    public string? EF195 { get; set; }

    public string? EF195Wert { get; set; }

    [StringLength(100)]
    public string? EF196 { get; set; }

    public string? EF196Wert { get; set; }

    [StringLength(100)]
    public string? EF197 { get; set; }

    public string? EF197Wert { get; set; }

    [StringLength(100)]
    public string? EF198 { get; set; }

    public string? EF198Wert { get; set; }

    /// <summary>
    /// EF199 and EF199Wert are the last pair, so a loop over n from 1 to 199 covers every pair
    /// exactly once. Adding EF200 would take a new property pair here and a schema migration for
    /// the two new columns. Code that builds names up to a fixed upper bound would also need that
    /// bound raised.
    /// </summary>
    [StringLength(100)]
    public string? EF199 { get; set; }

    public string? EF199Wert { get; set; }

    /// <summary>
    /// Like DatenVerarbeitet, this flag is a nullable bool with three stored states. Nothing in the
    /// class ties it to AbgeschlossenDatum, so either one can be set without the other. A caller
    /// that needs them to agree has to set both.
    /// </summary>
    public bool? Abgeschlossen { get; set; }

    /// <summary>
    /// This is a nullable DateTime with no Kind or time zone enforced by the model. The value
    /// stored is whatever the caller assigns. Null means no timestamp was written, and it does not
    /// depend on the value of Abgeschlossen.
    /// </summary>
    public DateTime? AbgeschlossenDatum { get; set; }

    /// <summary>
    /// The comma-separated list names the dependent's foreign key columns, which are the same two
    /// columns as its primary key. This is why one StudentKur key can match at most one row of this
    /// table. InverseProperty must name the exact navigation on StudentKur, which is also called
    /// Hochschulstatistik; renaming either side breaks the pairing. The virtual modifier lets
    /// lazy-loading proxies override the property when they are configured. Otherwise the
    /// navigation stays null until it is loaded with Include or assigned, despite the null!
    /// initializer.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("Hochschulstatistik")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
