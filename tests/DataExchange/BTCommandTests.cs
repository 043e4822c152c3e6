/*
 * Exercises the text command protocol for moving job files: command builders, AnalyzeCommand,
 * which answers a received command by filling a send list, and SetFileInfo, which turns received
 * lines back into file records. The tests play both ends in one process, passing builder output
 * plus the transport's end character to the analyser and the analyser's replies back to
 * SetFileInfo. Each test builds a temporary tree with two job folders, a nested file and known
 * file sizes, and Dispose removes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARTEBEX.DataExchange.Devices;
using GARTEBEX.DataExchange.Models;
using Xunit;

namespace ObveDex.Tests.DataExchange
{
    public class BTCommandTests : IDisposable
    {
        // The transport ends every message with one character that the commands strip.
        private const string End = "\n";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "bt-" + Guid.NewGuid().ToString("N"));

        public BTCommandTests()
        {
            // JOB1 holds a.txt (5 bytes) and sub/b.txt (1 byte); JOB2 is empty, so only folder
            // listings see it.
            Directory.CreateDirectory(Path.Combine(_root, "JOB1", "sub"));
            Directory.CreateDirectory(Path.Combine(_root, "JOB2"));
            File.WriteAllText(Path.Combine(_root, "JOB1", "a.txt"), "12345");
            File.WriteAllText(Path.Combine(_root, "JOB1", "sub", "b.txt"), "1");
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        [Fact]
        public void CommandsCarryTheirPrefix()
        {
            var c = new BTCommand();
            Assert.Equal("GetFiles:JOB1", c.GetFiles("JOB1"));
            // An empty folder builds an empty string, not a bare prefix.
            Assert.Equal(string.Empty, c.GetDirectory(""));
            Assert.Equal("NAK:busy", c.NAK("busy"));
            Assert.Equal("EOF:", c.EOF());
            // Built from a name alone, SendInfo gives an empty string, while RecvFile needs only
            // the name.
            Assert.Equal(string.Empty, new BTCommand("a.txt").SendInfo());
            Assert.Equal("RecvFile:a.txt", new BTCommand("a.txt").RecvFile());
        }

        [Fact]
        public void GetFilesListsEveryFileBelowTheFolderAndTheRemoteSideReadsThemBack()
        {
            var c = new BTCommand();
            var sendList = new List<string>();
            SyncFileInfo info = null;

            // The text arrives with End on it, as the transport delivers it, and AnalyzeCommand
            // must strip it before reading the path.
            Assert.Equal(BTCommand.Type.GetFiles, c.AnalyzeCommand(c.GetFiles(Path.Combine(_root, "JOB1")) + End, ref sendList, ref info));

            // The reply list ends with the EOF marker; each line before it describes one file.
            Assert.Equal("EOF:", sendList.Last());
            // The replies carry no End, so it is added back to each one, as the transport would.
            var files = c.SetFileInfo(sendList.Where(x => x != "EOF:").Select(x => x + End).ToList()).OrderBy(x => x.RelativePath).ToList();
            // Paths are relative to the folder asked for and include subfolders; sorting here
            // removes any dependence on listing order.
            Assert.Equal(new[] { "a.txt", Path.Combine("sub", "b.txt") }, files.Select(x => x.RelativePath));
            Assert.Equal(new long[] { 5, 1 }, files.Select(x => x.Size));
            Assert.All(files, x => Assert.True(x.IsRemoteFile));
            // FileName is the last part of the relative path.
            Assert.Equal("b.txt", files[1].FileName);
        }

        [Fact]
        public void APathWithACommaIsReadBack()
        {
            // The path contains a comma, and the fields are still parsed correctly.
            var info = new BTCommand().SetFileInfo(new BTCommand("a,b.txt", DateTime.Now, 3).SendInfo() + End, BTCommand.Type.SendInfo);
            Assert.Equal("a,b.txt", info.RelativePath);
            Assert.Equal(3, info.Size);
        }

        [Fact]
        public void GetDirectoryListsTheJobFolders()
        {
            var c = new BTCommand();
            var sendList = new List<string>();
            SyncFileInfo info = null;

            c.AnalyzeCommand(c.GetDirectory(_root) + End, ref sendList, ref info);

            var jobs = c.SetFileInfo(sendList.Where(x => x != "EOF:").Select(x => x + End).ToList());
            // Only the first-level folders are listed, JOB2 included though empty, and sub inside
            // JOB1 is not.
            Assert.Equal(new[] { "JOB1", "JOB2" }, jobs.Select(x => x.RelativePath).OrderBy(x => x));
        }

        [Fact]
        public void RecvFileFindsTheLocalFileAndAnUnknownOneIsNull()
        {
            var c = new BTCommand();
            var sendList = new List<string>();
            SyncFileInfo info = null;
            string path = Path.Combine(_root, "JOB1", "a.txt");

            Assert.Equal(BTCommand.Type.RecvFile, c.AnalyzeCommand(c.RecvFile(path) + End, ref sendList, ref info));
            // For a local file the record carries the full path and the current size.
            Assert.Equal(path, info.FullPath);
            Assert.Equal(5, info.Size);

            c.AnalyzeCommand(c.RecvFile(path + "x") + End, ref sendList, ref info);
            // A path that does not exist leaves info null.
            Assert.Null(info);
        }

        [Fact]
        public void UnknownOrMalformedMessagesAreRejected()
        {
            var c = new BTCommand();
            var sendList = new List<string>();
            SyncFileInfo info = null;
            List<string> none = null;

            // An unknown prefix gives type -1.
            Assert.Equal((BTCommand.Type)(-1), c.AnalyzeCommand("HELLO:x", ref sendList, ref info));
            // A known command with a null send list is rejected as -1 too.
            Assert.Equal((BTCommand.Type)(-1), c.AnalyzeCommand("GetFiles:x", ref none, ref info));
            // A SendInfo line with too few fields yields null.
            Assert.Null(c.SetFileInfo("SendInfo:a.txt,only two" + End, BTCommand.Type.SendInfo));
            // A null list gives an empty result, not null.
            Assert.Empty(c.SetFileInfo(null));
        }
    }
}
