using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LayerRenameSort.Tests
{
    /// <summary>Gives each test a fresh copy of stubs/jobs as the host's database.</summary>
    public abstract class JobsTest : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected JobsTest()
        {
            string from = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/jobs"));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = dir + file.Substring(from.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("JOBS_DIR", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
