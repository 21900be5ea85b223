/*
 * Reads a file's lines after turning backslashes into the platform's path separator.
 */
using System.IO;

namespace Util
{
    public static class Tool
    {
        public static string[] LoadInput(string path)
        {
            return File.ReadAllLines(path.Replace('\\', Path.DirectorySeparatorChar));
        }//读取文件各行，文件无法读取时抛出异常
    }
}
