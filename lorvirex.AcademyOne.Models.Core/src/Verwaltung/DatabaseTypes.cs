/*
 * Entity with a Guid key and an int Name that holds the DataBases rows referencing it. The
 * constructor starts that collection as an empty HashSet, so it can be added to at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class DatabaseTypes
{
    public DatabaseTypes()
    {
        DataBases = new HashSet<DataBases>();
    }
    public Guid Id { get; set; }

    public int Name { get; set; }

    public virtual ICollection<DataBases> DataBases { get; set; }
}
