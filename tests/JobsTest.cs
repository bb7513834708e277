/*
 * Gives each derived test class its own copy of stubs/jobs in a new temp folder and points
 * JOBS_DIR there; since that variable is process-wide, tests run one at a time.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LayerRenameSort.Tests
{
    /// <summary>Each test gets a fresh copy of stubs/jobs.</summary>
    public abstract class JobsTest : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected JobsTest()
        {
            FileSystem.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/jobs"), dir);
            Environment.SetEnvironmentVariable("JOBS_DIR", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
