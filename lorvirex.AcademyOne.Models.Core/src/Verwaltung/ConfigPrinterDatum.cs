/*
 * Holds one printer setup: a printer name plus nullable integer settings for tray, orientation,
 * duplex, paper size, quality and colour mode, so any setting can be left empty. The class has no
 * Table attribute, so EF Core conventions decide its table name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("ID", Name = "ConfigPrinterData$ID")]
public partial class ConfigPrinterDatum
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? PrinterName { get; set; }

    public int? Tray { get; set; }

    public int? Orientation { get; set; }

    public int? Duplex { get; set; }

    public int? PaperSize { get; set; }

    public int? PrintQuality { get; set; }

    public int? ColorMode { get; set; }

    [InverseProperty("PrinterDataNavigation")]
    public virtual ICollection<ConfigPrinter> ConfigPrinters { get; set; } = new List<ConfigPrinter>();
}
