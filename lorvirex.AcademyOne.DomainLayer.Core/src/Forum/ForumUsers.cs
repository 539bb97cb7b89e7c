/*
 * Entity read through A1ForumContext.ForumUsers, with UserId as its primary key through [Key].
 * Because Studid is nullable, a row can exist without an enrolment id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Forum.Model;

/// <summary>
/// Forum account of one participant's enrolment (Studid, Kurskey).
/// </summary>
public class ForumUsers
{
    [Key]
    public int UserId { get; set; }

    public string UserName { get; set; }

    public string Email { get; set; }

    public string Password { get; set; }

    public string ActivationCode { get; set; }

    public string AvatarFileName { get; set; }

    public string Signature { get; set; }

    public bool Disabled { get; set; }

    public int PostsCount { get; set; }

    public DateTime RegistrationDate { get; set; }

    public int? Studid { get; set; }

    public string Kurskey { get; set; }
}
