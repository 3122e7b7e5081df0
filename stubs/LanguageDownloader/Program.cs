// Stand-in for the vendor's belbenexLanguageDownloader.exe (Help → Set proxy): records its arguments and ends with 0.
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        File.AppendAllText(Path.Combine(Path.GetTempPath(), "belbenexLanguageDownloader-stand-in.txt"), string.Join(" ", args) + "\n");
        return 0;
    }
}
