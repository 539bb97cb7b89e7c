/*
 * Invitation states for seminar lecturers numbered one to five; each trailing comment shows a
 * matching lowercase text form of the member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum SeminarDozentEinladungStatus
    {
        Angefragt = 1, // 'angefragt',
        Zugesagt = 2, // 'zugesagt',
        Abgelehnt = 3, // 'abgelehnt',
        Nachgefasst = 4, // 'nachgefasst',
        ZugesagtMitVorbehalt = 5, // 'zugesagt-mit-vorbehalt'
    }
}
