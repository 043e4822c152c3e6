using System;
using System.Collections.Generic;
using System.IO;
using GARTEBEX.DataExchange.Devices;
using GARTEBEX.DataExchange.Models;
using GARTEBEX.DataExchange.WebClient;

namespace GARTEBEX.DataExchange.Example
{
    /// <summary>
    /// How a caller uses GARTEBEX.DataExchange (README, "GARTEBEX.DataExchange"): answers the remote
    /// side's GetDirectory: and GetFiles: commands from a folder of jobs and reads the answers back,
    /// copies a job's file between two folders, builds a query string and names the datalogger.
    /// </summary>
    public static class Example
    {
        // The transport ends every message with one character, which the commands strip.
        private const string End = "\n";

        public static void Main()
        {
            string jobs = Path.Combine(Path.GetTempPath(), "gartebex-example");
            Directory.CreateDirectory(Path.Combine(jobs, "JOB1"));
            File.WriteAllText(Path.Combine(jobs, "JOB1", "points.csv"), "BM1,1000.000,2000.000,50.000\n");
            try
            {
                // The remote side reads the answer's messages up to EOF: back into SyncFileInfo.
                BTCommand command = new BTCommand();
                foreach (string request in new[] { command.GetDirectory(jobs), command.GetFiles(Path.Combine(jobs, "JOB1")) })
                {
                    List<string> answer = new List<string>();
                    SyncFileInfo info = null;
                    BTCommand.Type type = command.AnalyzeCommand(request + End, ref answer, ref info);
                    foreach (SyncFileInfo file in command.SetFileInfo(answer.FindAll(x => x != command.EOF()).ConvertAll(x => x + End)))
                        Console.WriteLine("{0}: {1}, {2} bytes", type, file.RelativePath, file.Size);
                }

                LocalDevice source = new LocalDevice(Path.Combine(jobs, "JOB1"));
                LocalDevice target = new LocalDevice(Path.Combine(jobs, "COPY"));
                foreach (SyncFileInfo file in source.GetFiles())
                {
                    SyncFileInfo copy = new SyncFileInfo() { RelativePath = file.RelativePath, ModifiedOnRemote = file.ModifiedOnLocal, Size = file.Size };
                    using (Stream stream = source.ReadFile(file))
                        target.WriteFile(copy, stream);
                    target.PostCleanup(copy, true);
                    Console.WriteLine("copied {0}: {1}", file.RelativePath, File.ReadAllText(Path.Combine(jobs, "COPY", file.RelativePath)).Trim());
                }

                QueryString query = new QueryString("https://sync.example.com/", "/jobs");
                query.AddValue("job", "JOB 1");
                Console.WriteLine("query: {0}", query);

                string datalogger = DeviceIdentification.GetDataloggerType();
                Console.WriteLine("datalogger: {0}, receiver port {1}", datalogger, DeviceIdentification.GetDefaultReceiverPort(datalogger));
            }
            finally
            {
                Directory.Delete(jobs, true);
            }
        }
    }
}
