/*
 * Pairs a chat prompt with the name of the search index to query.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;

public class AzureOpenAIRequest
{
    public string? Prompt { get; set; }
    public string? SearchIndexName { get; set; }
}
