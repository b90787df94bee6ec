/*
 * Utility contract for reading image and file bytes, running a list of tasks, and stripping
 * diacritics from text.
 */
namespace MideLix.Core.Helpers;

public interface IFunctions
{
    byte[] ConvertImage(Stream file);

    byte[] GetFile(string path);

    Task<byte[]> GetImage(string url);

    Task RunTaskList(params Task[] tasks);

    string RemoveDiacritics(string text);
}
