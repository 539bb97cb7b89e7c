/*
 * Names one module completion document with its id and an optional type id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulAbschlussdokumente
    {
        public int IdMad { get; set; }
        public string Name { get; set; }
        public int? TypId { get; set; }
    }
}
