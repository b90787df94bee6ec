/*
 * Provides helpers that read a stream or file into a byte array, download bytes from a URL, await
 * a group of tasks, and strip accent marks from text.
 */
namespace MideLix.Core.Helpers;

using System.Net.Http;
using System.Globalization;
using System.Text;

public class Functions : IFunctions
{
    /// <summary>
    /// Needs a seekable stream positioned at its start, because the buffer is sized by Length. A
    /// shorter read throws EndOfStreamException, and a length above int.MaxValue throws
    /// OverflowException in Convert.ToInt32.
    /// </summary>
    public byte[] ConvertImage(Stream file)
    {
        byte[] bytes = new byte[file.Length];
        file.ReadExactly(bytes, 0, Convert.ToInt32(file.Length));
        file.Close();
        return bytes;
    }



    public byte[] GetFile(string path)
    {
        // The stream opened here is closed by ConvertImage after it reads the bytes.
        var file = File.OpenRead(path);
        return ConvertImage(file);
    }

    /// <summary>
    /// Returns null for any non-success status code. A malformed or relative URL throws in the Uri
    /// constructor before any request is made.
    /// </summary>
    public async Task<byte[]> GetImage(string url)
    {
        using var client = new HttpClient();
        var response = await client.GetAsync(new Uri(url));

        return response.IsSuccessStatusCode ?
                    await response.Content.ReadAsByteArrayAsync() :
                    null;

    }

    public async Task RunTaskList(params Task[] tasks)
    {
        // An empty array completes at once; if any task faults, awaiting rethrows its exception.
        await Task.WhenAll(tasks);
    }

    public string RemoveDiacritics(string text)
    {
        // FormD splits é into e plus a combining accent, a NonSpacingMark that the loop drops, so
        // Álamo becomes Alamo and ñ becomes n.
        var normalizedString = text.Normalize(NormalizationForm.FormD);
        var stringBuilder = new StringBuilder();

        foreach (var c in normalizedString)
        {
            var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
            if (unicodeCategory != UnicodeCategory.NonSpacingMark)
            {
                stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
    }
}
