using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Maui.Storage;

public class XmlService
{
    /// <summary>
    /// Ermittelt den absoluten Dateipfad im AppData-Verzeichnis.
    /// </summary>
    private string GetFilePath(string fileName)
    {
        // fileName is combined as given; a rooted path would replace the AppData directory.
        return Path.Combine(FileSystem.Current.AppDataDirectory, fileName);
    }

    /// <summary>
    /// Lädt das XML-Dokument asynchron und gibt XDocument zurück.
    /// </summary>
    protected async Task<XDocument> LoadXmlAsync(string fileName)
    {
        string filePath = GetFilePath(fileName);

        // A missing file yields null rather than an exception, so callers must treat null as "no
        // saved list yet".
        if (!File.Exists(filePath))
        {
            return null;
        }

        using (FileStream stream = File.OpenRead(filePath))
        {
            // Awaiting inside the using keeps the stream open until parsing finishes; returning
            // the task unawaited would dispose it too early.
            return await XDocument.LoadAsync(stream, LoadOptions.None, default);
        }
    }

    /// <summary>
    /// Lädt das XML-Dokument synchron.
    /// </summary>
    protected XDocument LoadXml(string fileName)
    {
        string filePath = GetFilePath(fileName);

        if (!File.Exists(filePath))
        {
            return null;
        }

        using (FileStream stream = File.OpenRead(filePath))
        {
            return XDocument.Load(stream, LoadOptions.None);
        }
    }

    /// <summary>
    /// Speichert das XML-Dokument asynchron.
    /// </summary>
    protected async Task SaveXmlAsync(XDocument document, string fileName)
    {
        string filePath = GetFilePath(fileName);

        // File.Create truncates an existing file, so a failure during save leaves the previous
        // content lost or partly written.
        using (FileStream stream = File.Create(filePath))
        {
            await document.SaveAsync(stream, SaveOptions.None, default);
        }
    }

    /// <summary>
    /// Speichert das XML-Dokument synchron.
    /// </summary>
    protected void SaveXml(XDocument document, string fileName)
    {
        string filePath = GetFilePath(fileName);

        using (FileStream stream = File.Create(filePath))
        {
            document.Save(stream, SaveOptions.None);
        }
    }
}
