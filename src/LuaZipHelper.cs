/*
 * Zips one file into a new archive holding a single entry named after that file. Also unpacks the
 * first entry of an in-memory archive into bytes. ZipFile logs failures and returns false, while
 * UnZipOneFile lets exceptions propagate.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;

public class LuaZipHelper
{
    public static bool ZipFile(string fileToZip, string zipedFile)
    {
        try
        {
            byte[] data = File.ReadAllBytes(fileToZip);
            // Disposing the stream writes the archive's closing records, so the archive is only
            // complete after this block ends.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipedFile)))
            {
                zip.PutNextEntry(new ZipEntry(Path.GetFileName(fileToZip)));
                zip.Write(data, 0, data.Length);
            }
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e);
            return false;
        }
    }

    public static Byte[] UnZipOneFile(byte[] input)
    {
        using (ZipInputStream zip = new ZipInputStream(new MemoryStream(input)))
        using (MemoryStream output = new MemoryStream())
        {
            zip.GetNextEntry();
            // Reads only the current entry; any later entries are ignored.
            zip.CopyTo(output);
            return output.ToArray();
        }
    }
}
