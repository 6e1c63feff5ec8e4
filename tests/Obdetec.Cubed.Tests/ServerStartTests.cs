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
    }
}
