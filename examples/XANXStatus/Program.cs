/*
 * Takes an output directory and topic file paths. It prints whether each path looks like a XANX
 * file, then runs one analysis over all the paths. It writes the status and name-count HTML pages
 * into that directory and prints one tab-separated line per analyzed file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XANXStatusLibrary;

namespace XANXStatus
{
    // Example: reports how far the given XANX topic files are documented.
    class Program
    {
        static int Main(string[] args)
        {
            // At least one file is needed besides OUTDIR, so fewer than two arguments exits with
            // code 1.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: XANXStatus OUTDIR FILE...");
                return 1;
            }

            List<string> paths = new List<string>();
            // Index 0 is OUTDIR, so files start at 1. A file reported as not XANX is still passed
            // to the analyzer, which records its own status for it.
            for (int i = 1; i < args.Length; i++)
            {
                Console.WriteLine(args[i] + ": " + (XANXStatusAnalyzer.IsXANXFile(args[i]) ? "XANX" : "not XANX"));
                paths.Add(args[i]);
            }

            XANXStatusAnalyzer analyzer = new XANXStatusAnalyzer();
            analyzer.Analyze(paths);

            Directory.CreateDirectory(args[0]);
            File.WriteAllText(Path.Combine(args[0], "status.html"), analyzer.ResultHTML);
            File.WriteAllText(Path.Combine(args[0], "namecount.html"), analyzer.NameCountHTML);

            foreach (XANXAnalyzedFile file in analyzer.Results.m_AnalyzedFiles)
            {
                Console.WriteLine(file.m_sFileName + "\t" + file.m_sMethodName + "\t" + file.m_eAnalyzeStatus + "\t" + file.m_eConversionStatus);
            }
            return 0;
        }
    }
}
