using ICSharpCode.SharpZipLib.Zip;
using System;

public class LuaZipHelper
{
    public static bool ZipFile(string fileToZip, string zipedFile)
    {
        return false;
    }

    public static Byte[] UnZipOneFile(byte[] input)
    {
        return input;
    }
}
