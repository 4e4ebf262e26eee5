/*
 * Drives the real login popup of a Universe connection. Prompt runs PromptDialog on its own STA
 * thread over a parent form while a Windows Forms timer on that same thread watches for the
 * PopupDialog, records the DSN label and user name it shows, fills in the password and clicks a
 * button. The tests then check the returned result and whether UID and PWD were written back into
 * the settings dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renbevia.DotNetDSI;
using Xunit;

namespace Synolor.Universe.Tests
{
    /// <summary>
    /// Opens the login dialog for real; needs a display (Xvfb in CI).
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Filled on the dialog thread and read only after that thread has been joined.
        /// </summary>
        private class Seen
        {
            public string Dsn, Username;
            public bool Result;
        }

        /// <summary>
        /// Prompts over a parent window and, once the dialog shows, types the password and
        /// presses the named button.
        /// </summary>
        private static Seen Prompt(Dictionary<string, object> settings, string password, string button)
        {
            var seen = new Seen();
            Exception failure = null;
            // Windows Forms controls must be created and used on an STA thread, so the dialog gets
            // a thread of its own.
            var thread = new Thread(() =>
            {
                try
                {
                    using (var parent = new Form())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        parent.Show();
                        // The timer runs on the same thread as PromptDialog, so its ticks can
                        // reach the dialog while that call is still showing it; it waits until the
                        // dialog exists and is visible.
                        timer.Tick += (sender, args) =>
                        {
                            Form dialog = Application.OpenForms.OfType<PopupDialog>().FirstOrDefault();
                            if (dialog == null || !dialog.Visible)
                            {
                                return;
                            }
                            // Stopped first so a later tick cannot type and click a second time.
                            timer.Stop();
                            // Controls are found by their Name keys, so renaming a control in the
                            // dialog breaks these tests.
                            seen.Dsn = dialog.Controls["lblDSN"].Text;
                            seen.Username = dialog.Controls["UsernameTextBox"].Text;
                            dialog.Controls["PasswordTextBox"].Text = password;
                            ((Button)dialog.Controls[button]).PerformClick();
                        };
                        timer.Start();
                        // Nothing is in the first dictionary; the second is the one the dialog
                        // writes UID and PWD into.
                        seen.Result = DriverTests.NewConnection().PromptDialog(
                            new Dictionary<string, ConnectionSetting>(), settings, parent.Handle, PromptType.Prompt);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join with a timeout makes a dialog that never closes fail the test instead of
            // hanging the run.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the dialog did not close");
            if (failure != null)
            {
                // An exception on the dialog thread would not fail the test by itself, so it is
                // carried over and rethrown here.
                throw failure;
            }
            return seen;
        }

        /// <summary>
        /// A fresh dictionary for each test, since Prompt may add keys to it.
        /// </summary>
        private static Dictionary<string, object> Settings()
        {
            return new Dictionary<string, object> { { "DSN", "Universe" }, { "USERNAME", "alice" } };
        }

        [Fact]
        public void OkWithBothFieldsWritesTheLogin()
        {
            var settings = Settings();
            Seen seen = Prompt(settings, "secret", "QSOkButton");
            Assert.Equal("Universe", seen.Dsn);
            Assert.Equal("alice", seen.Username);
            Assert.True(seen.Result);
            Assert.Equal("alice", settings["UID"]);
            Assert.Equal("secret", settings["PWD"]);
        }

        [Theory]
        [InlineData("", "QSOkButton")]
        [InlineData("secret", "QSCancelButton")]
        public void AnEmptyPasswordOrCancelWritesNothing(string password, string button)
        {
            var settings = Settings();
            // An OK press with an empty password returns false just like Cancel and leaves both
            // keys out.
            Assert.False(Prompt(settings, password, button).Result);
            Assert.False(settings.ContainsKey("UID"));
            Assert.False(settings.ContainsKey("PWD"));
        }
    }
}
