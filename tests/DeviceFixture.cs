using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plugs the drive stand-in in for a test collection: stubs/device/start.sh in a fresh working
    /// folder (so the COM link is unique to this run) with its own Mono registry, and unplugs it
    /// (SIGTERM, so the script removes its link and registry entry) when the tests are done.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public const string Collection = "Drive stand-in";
        const int SIGTERM = 15;

        readonly Process script;
                readonly BlockingCollection<string> output = new BlockingCollection<string>();

        /// <summary>The COM link of the drive, as an absolute path.</summary>
        public readonly string PortPath;

        /// <summary>The folder holding the COM link, and the Mono registry where the port is registered.</summary>
        public readonly string Workdir, RegistryPath;

        public DeviceFixture() : this("NONE")
        {
        }

        /// <summary>Plugs in the drive with the given network: "NONE" or "ECAT".</summary>
        protected DeviceFixture(string network)
        {
            string preload = Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "";
            if (!preload.Contains("libptyshim.so"))
            {
                throw new InvalidOperationException("SerialPort cannot open the stand-in's pty without the shim: run the tests through stubs/device/with-shim.sh");
            }

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "device", "start.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            Workdir = Path.Combine(Path.GetTempPath(), "drive-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // One registry for the whole test run: Mono reads MONO_REGISTRY_PATH once per process.
            RegistryPath = Path.Combine(Path.GetTempPath(), "drive-test-registry-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Workdir);

            var start = new ProcessStartInfo("bash", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(root, "stubs", "device", "start.sh"), network, Workdir))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = RegistryPath;
            script = Process.Start(start);
            script.OutputDataReceived += (sender, e) => { if (e.Data != null) output.Add(e.Data); };
            script.ErrorDataReceived += (sender, e) => { if (e.Data != null) output.Add(e.Data); };
            script.BeginOutputReadLine();
            script.BeginErrorReadLine();

            // The first start may build the stand-in.
            string line, seen = "";
            while (output.TryTake(out line, TimeSpan.FromSeconds(120)))
            {
                seen += line + "\n";
                if (line.StartsWith("COM"))
                {
                    PortPath = line.Substring(line.IndexOf(' ') + 1, line.IndexOf(" (") - line.IndexOf(' ') - 1);
                }
                if (line.StartsWith("drive stand-in ready"))
                {
                    return;
                }
            }
            Dispose();
            throw new InvalidOperationException("the drive stand-in did not start:\n" + seen);
        }

        [DllImport("libc", SetLastError = true)]
        static extern int kill(int pid, int signal);

        public void Dispose()
        {
            if (!script.HasExited)
            {
                kill(script.Id, SIGTERM);
                if (!script.WaitForExit(5000))
                {
                    script.Kill();
                }
            }
            try
            {
                Directory.Delete(Workdir, true);
                Directory.Delete(RegistryPath, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition(DeviceFixture.Collection)]
    public class DeviceCollection : ICollectionFixture<DeviceFixture>
    {
    }
}
