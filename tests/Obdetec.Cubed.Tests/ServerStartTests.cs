using System;
using System.Diagnostics;
using System.IO;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Xunit;

namespace Obdetec.Cubed.Tests
{
    public class ServerStartTests
    {
        internal static readonly string Directory = Path.GetDirectoryName(typeof(ServerStartTests).Assembly.Location);

        internal static string Run(string exe, string arguments)
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void HelpListsTheStartCommands()
        {
            string output = Run(Path.Combine(Directory, "CubedService.exe"), "/help");
            Assert.Contains("/console", output);
            Assert.Contains("/install", output);
        }

        [Fact]
        public void MyDirectoryIsTheAssemblyDirectory()
        {
            Assert.Equal(Directory.TrimEnd(Path.DirectorySeparatorChar),
                         Information.MyDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        [Fact]
        public void SettingsAreWrittenEncryptedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var settings = new ServerSettings();
            settings.RootUsers.Add(@"TESTDOMAIN\alice");
            settings.SMTPUser = "mailer";
            var endpoint = new ServiceEndPoint();
            endpoint.Port = 10123;
            settings.EndPoints.Add(endpoint);
            try
            {
                Assert.True(SettingsManager.SaveSettings(settings, file));
                Assert.Equal(@"TESTDOMAIN\alice", settings.RootUsers[0]);
                Assert.DoesNotContain("alice", File.ReadAllText(file));

                ServerSettings read = SettingsManager.ReadSettings(file, new User());
                Assert.Equal(new[] { @"TESTDOMAIN\alice" }, read.RootUsers);
                Assert.Equal("mailer", read.SMTPUser);
                Assert.Equal(10123, read.EndPoints[0].Port);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadsDuringSavesSeeTheSavedSettingsNeverTheDefaults()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var settings = new ServerSettings();
            settings.RootUsers.Add(@"TESTDOMAIN\alice");
            settings.SMTPPort = 3000;
            settings.EndPoints.Add(new ServiceEndPoint());
            SettingsManager.SaveSettings(settings, file);
            bool saving = true;
            var seen = new System.Collections.Concurrent.ConcurrentBag<string>();
            var readers = new System.Threading.Thread[3];
            for (int r = 0; r < readers.Length; r++)
            {
                readers[r] = new System.Threading.Thread(() =>
                {
                    while (saving)
                    {
                        try { ServerSettings read = SettingsManager.ReadSettings(file, new User()); seen.Add(read.SMTPPort + " " + read.RootUsers[0]); }
                        catch (Exception e) { seen.Add(e.GetType().Name); }
                    }
                });
                readers[r].Start();
            }
            try
            {
                for (int i = 1; i <= 100; i++)
                {
                    settings.SMTPPort = 3000 + i;
                    SettingsManager.SaveSettings(settings, file);
                }
                saving = false;
                foreach (var reader in readers)
                    reader.Join();
                Assert.All(seen, s => Assert.Matches(@"^3\d{3} TESTDOMAIN\\alice$", s));
                Assert.Equal(3100, SettingsManager.ReadSettings(file, new User()).SMTPPort);
            }
            finally
            {
                saving = false;
                File.Delete(file);
            }
        }
    }
}
