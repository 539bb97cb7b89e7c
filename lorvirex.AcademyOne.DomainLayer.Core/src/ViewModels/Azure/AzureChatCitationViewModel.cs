/*
 * Describes one source that a chat answer cites: its text chunk, title, location, chunk id and
 * whether the answer used it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;
public class AzureChatCitationViewModel
{    
   public string? Content { get; set; }

   public string? Title { get; set; }

   public string? Url { get; set; }

   public string? Filepath { get; set; }

   public string? ChunkId { get; set; }
    
   public bool UsedInResponse { get; set; }
}
