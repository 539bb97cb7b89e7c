/*
 * Assigns a set of printer settings from ConfigPrinterDatum to a ConfigParam, together with an
 * optional Institut number. Both foreign keys are nullable, so a row may lack either end, and the
 * matching navigation is then null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ConfigPrinter")]
[Index("ConfigParam", Name = "ConfigPrinter$FKConfigPrinter-ConfigParam")]
[Index("PrinterData", Name = "ConfigPrinter$FKConfigPrinter-PrinterData")]
[Index("ID", Name = "ConfigPrinter$ID")]
public partial class ConfigPrinter
{
    [Key]
    public int ID { get; set; }

    public int? ConfigParam { get; set; }

    public int? PrinterData { get; set; }

    /// <summary>
    /// A plain number with no navigation or foreign key in this class.
    /// </summary>
    public int? Institut { get; set; }

    [ForeignKey("ConfigParam")]
    [InverseProperty("ConfigPrinters")]
    public virtual ConfigParam? ConfigParamNavigation { get; set; }

    [ForeignKey("PrinterData")]
    [InverseProperty("ConfigPrinters")]
    public virtual ConfigPrinterDatum? PrinterDataNavigation { get; set; }
}
