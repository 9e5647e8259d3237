/*
 * Before each test, the constructor starts a pyftpdlib server process on a free loopback port,
 * serving a folder of its own, and writes a settings file that names that server and its user. The
 * test then drives the upload form inside an application domain configured with that file, and
 * compares the form's result for each file with what reached the server's folder. xUnit makes a
 * new instance for each test, so every test gets its own server, and Dispose stops it afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using UploadToFTP;
using Xunit;

namespace Excel_Norrelin.Tests
{
    /// <summary>
    /// A pyftpdlib server on a free loopback port for each test, with the program's settings
    /// pointed at it; stopped after the test.
    /// </summary>
    public class FtpTests : IDisposable
    {
        readonly string root = TestFolder.Make();
        readonly Process server;
        readonly string settings;

        public FtpTests()
        {
            // Port 0 makes the system pick a free port; the listener is stopped so the server can
            // bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // -w allows uploads into root, and -u and -P set the only login the server accepts.
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u norrelin -P secret")
                { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Standard error is read and thrown away, so a full pipe buffer cannot stall the
            // server.
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            // The constructor waits until a connection succeeds, at most 100 tries 100 ms apart,
            // about ten seconds; if none succeeds, the loop just ends.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // Only the server address and the user go in the settings file; the password is typed
            // into the form.
            settings = Path.Combine(TestFolder.Make(), "Excel_Norrelin.exe.config");
            new XDocument(new XElement("configuration", new XElement("appSettings",
                new XElement("add", new XAttribute("key", "FtpServer"), new XAttribute("value", "ftp://127.0.0.1:" + port + "/")),
                new XElement("add", new XAttribute("key", "FtpUser"), new XAttribute("value", "norrelin"))))).Save(settings);
        }

        public void Dispose()
        {
            server.Kill();
            // Waiting for the exit makes sure the process is gone before the next test starts its
            // own server.
            server.WaitForExit();
        }

        /// <summary>
        /// Opens the upload form on the folder, types the password and presses upload; gives each
        /// file's result. The form runs in an application domain of its own, whose settings file
        /// points at this test's server, as the program's own settings file would.
        /// </summary>
        string[] Upload(string folder, string password)
        {
            // The same ApplicationBase lets the new domain load the program's assemblies, and
            // ConfigurationFile makes that domain read this test's settings instead of the
            // program's.
            AppDomain domain = AppDomain.CreateDomain("upload", null, new AppDomainSetup
                { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = settings });
            try
            {
                return ((UploadForm)domain.CreateInstanceAndUnwrap(typeof(UploadForm).Assembly.FullName, typeof(UploadForm).FullName))
                    .Upload(folder, password);
            }
            finally
            {
                // The domain is unloaded in finally, so a failing upload does not leave it behind.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Deriving from MarshalByRefObject keeps the form inside the new domain, where it reads
        /// that domain's settings; calls arrive through a proxy.
        /// </summary>
        public class UploadForm : MarshalByRefObject
        {
            public string[] Upload(string folder, string password)
            {
                using (frmFtpOperation form = new frmFtpOperation(folder))
                {
                    form.Show();
                    form.Controls.Find("txtPassword", true)[0].Text = password;
                    ((Button)form.Controls.Find("btnUpload", true)[0]).PerformClick();
                    // The result text for each file is taken from the second column of its row in
                    // the list.
                    return ((ListView)form.Controls.Find("lstFiles", true)[0]).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                }
            }
        }

        static string XmlFolder()
        {
            string folder = TestFolder.Make();
            // Non-ASCII content makes the byte-for-byte check cover the text encoding too;
            // File.WriteAllText writes UTF-8 with no byte order mark.
            File.WriteAllText(Path.Combine(folder, "PERSON-M001-1-a.xml"), "<?xml version=\"1.0\"?><a>علی</a>");
            File.WriteAllText(Path.Combine(folder, "RESEARCH-M101-1-b.xml"), "<?xml version=\"1.0\"?><b>طرح</b>");
            return folder;
        }

        [Fact]
        public void XmlFilesGoUpByteForByte()
        {
            string folder = XmlFolder();

            string[] results = Upload(folder, "secret");

            Assert.All(results, r => Assert.StartsWith("Uploaded", r));
            foreach (string file in Directory.GetFiles(folder))
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(root, Path.GetFileName(file))));
        }

        [Fact]
        public void WrongPasswordIsReportedAndNothingArrives()
        {
            string[] results = Upload(XmlFolder(), "wrong");

            // Each file still gets a row of its own, so there are two results even though both
            // uploads failed.
            Assert.Equal(2, results.Length);
            Assert.All(results, r => Assert.StartsWith("Failed", r));
            Assert.Empty(Directory.GetFiles(root));
        }
    }
}
