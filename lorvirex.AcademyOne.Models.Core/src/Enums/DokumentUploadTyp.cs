/*
 * Implicit numbering from 1 makes KorrektorUploadUpdate equal 3.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum DokumentUploadTyp
    {
        StudentUpload = 1,
        KorrektorUpload,
        KorrektorUploadUpdate
    }

}
