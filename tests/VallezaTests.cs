/*
 * Checks the core library helpers one at a time: saving an object to isolated storage and loading
 * it back, LgbProgress stepping by hand and ticking on its timer, and LgbApplication's checks of
 * the application type and of other running copies.
 */
namespace Valleza.Tests
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Threading;
    using Xunit;

    public class VallezaTests
    {
        /// <summary>
        /// Marked serializable as the kind of object that Save writes and Load returns.
        /// </summary>
        [Serializable]
        public class Preferences
        {
            public string Name;
        }

        [Fact]
        public void IsolatedStorageSavesAndLoadsAnObject()
        {
            // The GUID keeps this file apart from files saved by earlier runs.
            string file = "valleza-test-" + Guid.NewGuid().ToString("N") + ".dat";
            LgbIsolatedStorage.Save(file, new Preferences { Name = "saved" });
            Preferences loaded = (Preferences)LgbIsolatedStorage.Load(file);
            Assert.Equal("saved", loaded.Name);
        }

        [Fact]
        public void IsolatedStorageLoadOfAMissingFileGivesNull()
        {
            // Loading a name that was never saved gives null instead of throwing.
            Assert.Null(LgbIsolatedStorage.Load("valleza-none-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void ProgressTicksAndWrapsPastMaximum()
        {
            using (LgbProgress progress = new LgbProgress { Minimum = 0, Maximum = 2 })
            {
                var seen = new System.Collections.Generic.List<int>();
                progress.Tick += (sender, e) => seen.Add(e.Precentage);
                progress.Proceed();
                progress.Proceed();
                progress.Proceed();
                // With Minimum 0 and Maximum 2, the first two steps report 1 and 2, and the third
                // goes past the maximum and starts again at 1.
                Assert.Equal(new[] { 1, 2, 1 }, seen);
            }
        }

        [Fact]
        public void ProgressTimerTicksWhileStarted()
        {
            // A 10 ms interval makes the first tick arrive well within the five-second wait.
            using (LgbProgress progress = new LgbProgress { Interval = 10 })
            using (ManualResetEvent ticked = new ManualResetEvent(false))
            {
                progress.Tick += (sender, e) => ticked.Set();
                progress.Start();
                // Pressed is true between Start and Stop.
                Assert.True(progress.Pressed);
                Assert.True(ticked.WaitOne(5000));
                progress.Stop();
                Assert.False(progress.Pressed);
            }
        }

        [Fact]
        public void ApplicationTypeIsWindowsOutsideAWebSite()
        {
            Assert.Equal(ApplicationType.WindowsApplication, LgbApplication.GetApplicationType());
        }

        [Fact]
        public void SingleInstanceCheckFindsNoOtherCopy()
        {
            // No other running process is found for the test assembly.
            Assert.False(LgbApplication.HasInstance(Assembly.GetExecutingAssembly()));
        }
    }
}
