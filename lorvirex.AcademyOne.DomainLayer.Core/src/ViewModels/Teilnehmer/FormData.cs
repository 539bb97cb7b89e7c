/*
 * Builds the request body for creating proctored students or exams. FormData holds either an array
 * of FormDataStudenten or an array of FormDataPruefungen, and each FormDataPruefungen carries one
 * FormDataMonitoring. Property names are lowercase with underscores, so they serialize under those
 * exact field names without any renaming. Each constructor fills one array and leaves the other
 * null.
 */
using Newtonsoft.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

/// <summary>
/// Request body of the proctoring service: the students or exams to create, named like the
/// arrays of its StudentsResponse and ExamsResponse. PruefsterHttpClient posts it through
/// PostAsJsonAsync of System.Net.Http, which writes with Newtonsoft: the unset array is left out.
/// </summary>
public class FormData
{
    /// <summary>
    /// Choosing this constructor leaves exams null, so the object holds only students unless a
    /// setter adds exams later.
    /// </summary>
    public FormData(FormDataStudenten[] students)
    {
        this.students = students;
    }

    public FormData(FormDataPruefungen[] exams)
    {
        this.exams = exams;
    }

    /// <summary>
    /// NullValueHandling.Ignore makes Newtonsoft's serializer drop this property entirely when it
    /// is null, instead of writing a null value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FormDataStudenten[]? students { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FormDataPruefungen[]? exams { get; set; }
}

public class FormDataStudenten
{
    /// <summary>
    /// Every field is a constructor argument here, so a student entry is only complete when the
    /// caller supplies all six values.
    /// </summary>
    public FormDataStudenten(int exam_id, string name, string email, string external_id, string individual_information, bool skip_system_check)
    {
        this.exam_id = exam_id;
        this.name = name;
        this.email = email;
        this.external_id = external_id;
        this.individual_information = individual_information;
        this.skip_system_check = skip_system_check;
    }

    public int exam_id { get; set; }
    public string name { get; set; }
    public string email { get; set; }
    public string external_id { get; set; }
    public string individual_information { get; set; }
    public bool skip_system_check { get; set; }
}

public class FormDataPruefungen
{
    /// <summary>
    /// show_countdown, save_recording, students_upload_files and exam_information are not set by
    /// this constructor, so they stay false or null unless assigned afterwards.
    /// </summary>
    public FormDataPruefungen(string exam_type, string name, string external_id, int duration, long? first_start_time, long? last_start_time, List<string> allowed_webpages, bool monitoring_mobilecam, FormDataMonitoring monitoring)
    {
        this.exam_type = exam_type;
        this.name = name;
        this.external_id = external_id;
        this.duration = duration;
        this.first_start_time = first_start_time;
        this.last_start_time = last_start_time;
        this.allowed_webpages = allowed_webpages;
        this.monitoring_mobilecam = monitoring_mobilecam;
        this.monitoring = monitoring;
    }

    public string exam_type { get; set; }
    public string name { get; set; }
    public string external_id { get; set; }
    public int duration { get; set; }
    public bool show_countdown { get; set; }
    public bool save_recording { get; set; }
    public bool students_upload_files { get; set; }
    public string exam_information { get; set; }
    /// <summary>
    /// Unix timestamps in seconds, like the start times of Exam.
    /// </summary>
    public long? first_start_time { get; set; }
    public long? last_start_time { get; set; }
    public List<string> allowed_webpages { get; set; }
    /// <summary>
    /// This top-level flag is separate from monitoring.mobilecam, and the constructor takes both
    /// independently, so a caller must set each one.
    /// </summary>
    public bool monitoring_mobilecam { get; set; }
    public FormDataMonitoring monitoring { get; set; }
}

public class FormDataMonitoring
{
    /// <summary>
    /// There is no parameterless constructor, so every monitoring option must be chosen explicitly
    /// when the object is created.
    /// </summary>
    public FormDataMonitoring(bool webcam, bool mobilecam, bool screenshare, bool residence_permit, bool id_card)
    {
        this.webcam = webcam;
        this.mobilecam = mobilecam;
        this.screenshare = screenshare;
        this.residence_permit = residence_permit;
        this.id_card = id_card;
    }

    public bool webcam { get; set; }
    public bool mobilecam { get; set; }
    public bool screenshare { get; set; }
    public bool residence_permit { get; set; }
    public bool id_card { get; set; }
}
