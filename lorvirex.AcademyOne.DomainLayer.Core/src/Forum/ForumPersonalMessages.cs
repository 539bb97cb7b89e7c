using System;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Forum.Model;

/// <summary>
/// Private message from one forum user to another, tagged with the recipient's enrolment.
/// </summary>
public class ForumPersonalMessages
{
    [Key]
    public int MessageId { get; set; }

    public int FromUserId { get; set; }

    public int ToUserId { get; set; }

    public string Subject { get; set; }

    public string Body { get; set; }

    public DateTime CreationDate { get; set; }

    public bool New { get; set; }

    public int? Studid { get; set; }

    public string Kurskey { get; set; }
}
