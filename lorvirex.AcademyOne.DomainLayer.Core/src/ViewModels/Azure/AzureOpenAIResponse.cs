/*
 * Holds one chat answer with its creation time, content and source fields, plus an optional list
 * of the citations behind it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;
public class AzureOpenAIResponse
{
   public DateTimeOffset CreatedAt { get; set; }

   public string? Id { get; set; }
   public bool? internalData { get; set; }
   public string? Content { get; set; }
   public string? Intend { get; set; }
   public string? Title { get; set; }
   public string? FilePath { get; set; }
   public string? Url { get; set; }
   public string? ChunkId { get; set; }
   public List<AzureChatCitationViewModel>? Citations { get; set; }
}
