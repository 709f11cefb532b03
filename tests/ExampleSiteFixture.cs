/*
 * Copies the library under test into example/bin, starts a FastCGI Mono server and nginx from the
 * repository root, and blocks until the example page answers, so that tests can run against a live
 * site. The order matters: the library must be in bin before the FastCGI server loads the
 * application, and the page can only answer once both processes run. Dispose kills both processes
 * and waits for them to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace Dralazo.Growler.Tests
{
    /// <summary>
    /// Serves example/ as the README starts it: fastcgi-mono-server4 behind nginx, with the
    /// freshly built library in example/bin.
    /// </summary>
    public class ExampleSiteFixture : IDisposable
    {
        public const string PageUrl = "http://127.0.0.1:8080/Default.aspx";

        private readonly Process _fastCgiServer;
        private readonly Process _nginx;

        public ExampleSiteFixture()
        {
            // FindRepositoryRoot walks up from the test binaries' base directory to the first
            // directory that holds example/nginx.conf; if no ancestor has that file, Parent
            // eventually returns null and reading FullName throws.
            var root = FindRepositoryRoot();
            var bin = Path.Combine(root, "example", "bin");
            Directory.CreateDirectory(bin);
            // Passing true overwrites a copy left in bin by an earlier run.
            File.Copy(typeof(GrowlSystem).Assembly.Location, Path.Combine(bin, "Dralazo.Growler.dll"), true);

            _fastCgiServer = Start(root, "fastcgi-mono-server4", "/applications=/:example /socket=tcp:127.0.0.1:9000");
            // Because Start sets the working directory to the repository root, "-p example" makes
            // nginx resolve nginx.conf and its other paths inside example/.
            _nginx = Start(root, "nginx", "-p example -c nginx.conf -e stderr");
            WaitUntilPageAnswers();
        }

        private static string FindRepositoryRoot()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "example", "nginx.conf")))
            {
                directory = directory.Parent;
            }

            return directory.FullName;
        }

        private static Process Start(string workingDirectory, string fileName, string arguments)
        {
            // With UseShellExecute false, the programs are launched directly as child processes,
            // so the returned Process objects can be killed in Dispose.
            return Process.Start(new ProcessStartInfo(fileName, arguments)
                                 {
                                     WorkingDirectory = workingDirectory,
                                     UseShellExecute = false
                                 });
        }

        private static void WaitUntilPageAnswers()
        {
            using (var client = new HttpClient())
            {
                // 180 attempts with a 500 ms pause after each failure give the site about 90
                // seconds, plus request time, to come up.
                for (var attempt = 0; attempt < 180; attempt++)
                {
                    try
                    {
                        // Reading Result blocks and wraps any failure in an exception; refused
                        // connections and non-success statuses are all caught below and treated as
                        // "not ready yet".
                        client.GetAsync(PageUrl).Result.EnsureSuccessStatusCode();
                        return;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(500);
                    }
                }
            }

            throw new TimeoutException(PageUrl + " did not answer");
        }

        public void Dispose()
        {
            foreach (var process in new[] {_nginx, _fastCgiServer})
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
