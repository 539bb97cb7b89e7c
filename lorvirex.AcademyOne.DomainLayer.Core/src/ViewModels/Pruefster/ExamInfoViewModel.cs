namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Pruefster;

/// <summary>
/// ViewModel um Informationen über einen Pruefstertest anzuzeigen.
/// </summary>
public class ExamInfoViewModel
{
    /// <summary>
    /// Gibt an, ob das Projekt lokal ist.
    /// </summary>
    public bool islocal { get; set; }

    /// <summary>
    /// Der Name des Projekts.
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// Die externe ID des Projekts.
    /// </summary>
    public string? external_id { get; set; }

    /// <summary>
    /// Die Dauer des Projekts.
    /// </summary>
    public int duration { get; set; }

    /// <summary>
    /// Die Zeit des ersten Starts des Projekts.
    /// </summary>
    public DateTime? first_start_time { get; set; }

    /// <summary>
    /// Die Zeit des letzten Starts des Projekts.
    /// </summary>
    public DateTime? last_start_time { get; set; }
}

/// <summary>
/// Represents an exam.
/// </summary>
public class Exam
{
    /// <summary>
    /// The created_at, updated_at and start-time ints here hold numeric timestamps, unlike the
    /// nullable DateTime fields of ExamInfoViewModel; convert before comparing them.
    /// </summary>
    public int id { get; set; }
    public string token { get; set; }
    public int institute_id { get; set; }
    public string exam_type { get; set; }
    public string name { get; set; }
    public string external_id { get; set; }
    public int created_at { get; set; }
    public int updated_at { get; set; }
    public int duration { get; set; }
    public bool show_countdown { get; set; }
    public int first_start_time { get; set; }
    public int last_start_time { get; set; }
    public bool save_recording { get; set; }
    public bool students_upload_files { get; set; }
    public bool monitoring_webcam { get; set; }
    public bool monitoring_mobilecam { get; set; }
    public bool monitoring_screenshare { get; set; }
    public string exam_information { get; set; }
    /// <summary>
    /// proctor_pool holds integer ids while teacher_pool, allowed_applications and
    /// allowed_textbooks are untyped objects, so their elements need casting before use.
    /// </summary>
    public List<int> proctor_pool { get; set; }
    public List<object> teacher_pool { get; set; }
    public List<string> allowed_webpages { get; set; }
    public List<object> allowed_applications { get; set; }
    public List<object> allowed_textbooks { get; set; }
    public List<string> allowed_calculators { get; set; }
    public bool allowed_pen_paper { get; set; }
    public bool allowed_whiteboard { get; set; }
    public bool allowed_headphones { get; set; }
    public bool allowed_leave_room { get; set; }
    /// <summary>
    /// Only allowed_additional and nothing else here is declared nullable.
    /// </summary>
    public string? allowed_additional { get; set; }
}

public class ExamsResponse
{
    /// <summary>
    /// Stays null when the payload carries no exams array, so check it before iterating.
    /// </summary>
    public List<Exam> exams { get; set; }
}
