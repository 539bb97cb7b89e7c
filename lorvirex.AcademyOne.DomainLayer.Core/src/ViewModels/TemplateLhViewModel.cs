/*
 * Wraps a single template ID, ModulLehreinheitTemplateId, which may be null.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TemplateLhViewModel
    {
        public Guid? ModulLehreinheitTemplateId { get; set; }
    }
}
