/*
 * Streams an HTTP resource to a file on disk and reports percent progress as chunks arrive. The
 * constructor takes a named client from the factory. DownloadAsync picks either that client or a
 * fresh one, checks the status code, then copies the response body to a file under the given
 * folder in 2048-byte reads. It returns the full path of the written file.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public class DownloadManager
{
    private readonly HttpClient httpClient;

    public DownloadManager(IHttpClientFactory factory)
    {
        // All requests that are not flagged go through the client configured under the name
        // A1-API.
        this.httpClient = factory.CreateClient("A1-API");
        if (httpClient == null)
        {
            throw new ArgumentNullException("HttpClient mit Namen A1-API nicht vorhanden.");
        }
    }

    public async Task<string> DownloadAsync(string file, string url, string path, bool isLernblitz = false, IProgress<double> progress = null, CancellationToken token = default)
    {
        if (string.IsNullOrWhiteSpace(file) || string.IsNullOrWhiteSpace(url))
        {
            throw new ArgumentNullException("the file and url parameters can't be null.");
        }

        // ResponseHeadersRead lets the call return once the headers arrive, so the body is read in
        // pieces below instead of being buffered whole.
        HttpResponseMessage response;
        // When the flag is set, the request goes through a new HttpClient that has none of the
        // A1-API configuration.
        if (isLernblitz)
        {
            response = await new HttpClient().GetAsync(url, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false);
        }
        else
        {
            response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false);
        }

        using (response)
        {
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception($"Fehler beim Download: {response.StatusCode}");
            }

            // -1 marks a response that has no Content-Length header.
            var total = response.Content.Headers.ContentLength ?? -1L;

            using var streamToReadFrom = await response.Content.ReadAsStreamAsync(token).ConfigureAwait(false);
            var totalRead = 0L;
            var buffer = new byte[2048];
            var isMoreToRead = true;
            var fileWriteTo = Path.Combine(path, file);
            // FileMode.Create overwrites any existing file of the same name in the target folder.
            var output = new FileStream(fileWriteTo, FileMode.Create);
            do
            {
                token.ThrowIfCancellationRequested();

                // A zero-byte read means the end of the stream and ends the loop.
                var read = await streamToReadFrom.ReadAsync(buffer, token);

                if (read == 0)
                {
                    isMoreToRead = false;
                }
                else
                {
                    await output.WriteAsync(buffer.AsMemory(0, read), token);
                    totalRead += read;
                    // Reports the percent of the expected length, so 1024 of 4096 bytes reports
                    // 25. Without a Content-Length the divisor is -1 and the reported values come
                    // out negative.
                    progress?.Report((totalRead * 1d) / (total * 1d) * 100);
                }
            }
            while (isMoreToRead);
            output.Close();

            return fileWriteTo;
        }
    }
}
