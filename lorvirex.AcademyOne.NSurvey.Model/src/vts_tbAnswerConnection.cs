/*
 * Links one answer, as publisher, to another answer, as subscriber. Each pair is stored once,
 * because the two ids together form the key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// The PrimaryKey attribute fixes the key order as publisher, then subscriber.
/// </summary>
[PrimaryKey("PublisherAnswerId", "SubscriberAnswerId")]
public class vts_tbAnswerConnection
{
    [Key]
    public int PublisherAnswerId { get; set; }

    [Key]
    public int SubscriberAnswerId { get; set; }

    [ForeignKey("PublisherAnswerId")]
    [InverseProperty("vts_tbAnswerConnectionPublisherAnswer")]
    public virtual vts_tbAnswer PublisherAnswer { get; set; }

    [ForeignKey("SubscriberAnswerId")]
    [InverseProperty("vts_tbAnswerConnectionSubscriberAnswer")]
    public virtual vts_tbAnswer SubscriberAnswer { get; set; }
}
