namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Pruefster;

/// <summary>
/// ViewModel für die Informationen eines Prüfling
/// </summary>
public class StudentInfoViewModel
{
    /// <summary>
    /// Die Prüfungs-ID
    /// </summary>
    public int examID { get; set; }
    /// <summary>
    /// Der Name des Studienteilnehmers
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// Die E-Mail-Adresse des Studienteilnehmers
    /// </summary>
    public string email { get; set; }
    /// <summary>
    /// Die externe ID des Studienteilnehmers
    /// </summary>
    public string? externalID { get; set; }
    /// <summary>
    /// Weitere individuelle Informationen
    /// </summary>
    public string individual_info { get; set; } = "";
}
/// <summary>
/// Represents a student with their exam information.
/// </summary>
public class Student
{
    /// <summary>
    /// Gets or sets the ID of the student.
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// Gets or sets the token of the student.
    /// </summary>
    public string token { get; set; }
    /// <summary>
    /// Gets or sets the exam ID of the student.
    /// </summary>
    public int exam_id { get; set; }
    /// <summary>
    /// Gets or sets the creation timestamp of the student.
    /// </summary>
    public int created_at { get; set; }
    /// <summary>
    /// Gets or sets the update timestamp of the student.
    /// </summary>
    public int updated_at { get; set; }
    /// <summary>
    /// Gets or sets the level of suspicion for the student.
    /// </summary>
    public string level_of_suspicion { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the student is archived.
    /// </summary>
    public bool archived { get; set; }
    /// <summary>
    /// Gets or sets the status of the student.
    /// </summary>
    public string status { get; set; }
    /// <summary>
    /// Gets or sets the exam session opened time of the student.
    /// </summary>
    public int? exam_session_opened_time { get; set; }
    /// <summary>
    /// Gets or sets the exam start time of the student.
    /// </summary>
    public int? exam_started_time { get; set; }
    /// <summary>
    /// Gets or sets the exam finished time of the student.
    /// </summary>
    public int? exam_finished_time { get; set; }
    /// <summary>
    /// Gets or sets the language of the student.
    /// </summary>
    public string language { get; set; }
    /// <summary>
    /// Gets or sets the name of the student.
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// Gets or sets the email of the student.
    /// </summary>
    public string email { get; set; }
    /// <summary>
    /// Gets or sets the external ID of the student.
    /// </summary>
    public string external_id { get; set; }
    /// <summary>
    /// Gets or sets the first start time of the student.
    /// </summary>
    public int first_start_time { get; set; }
    /// <summary>
    /// Gets or sets the last start time of the student.
    /// </summary>
    public int? last_start_time { get; set; }
    /// <summary>
    /// Gets or sets the individual information of the student.
    /// </summary>
    public string individual_information { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether to skip the system check for the student.
    /// </summary>
    public bool skip_system_check { get; set; }
    /// <summary>
    /// Gets or sets the comments associated with the student.
    /// </summary>
    public List<Comment> comments { get; set; }
}

/// <summary>
/// Represents a comment.
/// </summary>
public class Comment
{
    /// <summary>
    /// Comment ids are strings while Student ids are ints; keep the types apart when matching.
    /// </summary>
    public string id { get; set; }
    /// <summary>
    /// time is an integer timestamp like the other time fields of Student.
    /// </summary>
    public int time { get; set; }
    public string comment { get; set; }
}

public class StudentsResponse
{
    /// <summary>
    /// Stays null when the payload carries no students array, so check it before iterating.
    /// </summary>
    public List<Student> students { get; set; }
}
