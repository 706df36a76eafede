/*
 * Test support comes in two parts: a keyring fixture, and a runner that drives WinForms dialogs
 * without a person at the screen. Keyring sets the environment for gpg and for saved settings, and
 * generates two passphrase-protected keys before any test runs. Ui.Run starts the job on its own
 * STA thread with a Windows Forms timer. Modal dialogs pump messages, so the timer still fires
 * while a dialog is up and can answer or close it. The other Ui helpers find form controls and
 * menu items by name, and read and close result views.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using GnuPGNotepad;

namespace GnuPGNotepad.Tests
{
    /// <summary>
    /// A temporary GNUPGHOME with two keys, made once for all tests; settings point at Debian's gpg.
    /// </summary>
    public class Keyring : IDisposable
    {
        /// <summary>
        /// Every generated key is protected with this passphrase, so tests pass it as a dialog
        /// answer.
        /// </summary>
        public const string Passphrase = "secret";
        /// <summary>
        /// A fresh GUID per run keeps parallel or leftover runs from sharing a folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "gnupgnotepad-" + Guid.NewGuid().ToString("N"));

        public Keyring()
        {
            // Saved settings go to a user.config in here
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            // Environment variables apply to the whole test process, so gpg calls from both the
            // tests and the app use this home.
            Environment.SetEnvironmentVariable("GNUPGHOME", MakeHome("gnupg"));
            // The agent keeps no passphrase, so a wrong one is refused
            File.WriteAllText(Path.Combine(Folder, "gnupg", "gpg-agent.conf"), "default-cache-ttl 0\n");
            // Gives tests an absolute gpg path to restore after they point it somewhere else.
            Properties.Settings.Default.GPGBinaryPath = "/usr/bin/gpg";
            // "default default" takes gpg's default algorithm and usage. With --batch and the
            // passphrase from Gpg, no prompt appears.
            Gpg("--quick-gen-key \"Alice <alice@example.org>\" default default");
            Gpg("--quick-gen-key \"Bob <bob@example.org>\" default default");
        }
        public string MakeHome(string name)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(path);
            // gpg expects its home directory to be readable by the owner only.
            Process.Start("chmod", "700 " + path).WaitForExit();
            return path;
        }
        public static void Gpg(string arguments)
        {
            // The helper sends the shared passphrase with every call, which works for key
            // generation and any other batch command.
            Process gpg = Process.Start(new ProcessStartInfo("gpg", "--batch --passphrase " + Passphrase + " " + arguments) { UseShellExecute = false });
            gpg.WaitForExit();
            // A failed command throws, so a keyring that cannot be built fails fixture
            // construction instead of failing later tests in confusing ways.
            if (gpg.ExitCode != 0) throw new Exception("gpg " + arguments + " failed");
        }
        public void Dispose()
        {
            // The agent runs from the home inside Folder, so it is stopped before the folder is
            // deleted.
            Process.Start("gpgconf", "--kill gpg-agent").WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Runs a job on an STA thread of its own, answering its dialogs: each frmGenericForm takes the
    /// next answer (Cancel when none is left, or null), each message box is closed and its text kept.
    /// </summary>
    static class Ui
    {
        public static List<string> Run(Action job, params string[] answers)
        {
            // Answers are used first in, first out, one per frmGenericForm across the whole job.
            Queue<string> queue = new Queue<string>(answers);
            List<string> messages = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                // A Windows Forms timer ticks on this thread's message loop, so each tick runs
                // between the job's steps or inside a modal dialog's loop.
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // ToList copies the list of open forms, because closing a form while
                        // looping over OpenForms would change the collection.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            frmGenericForm dialog = form as frmGenericForm;
                            if (dialog != null)
                            {
                                // Once the answers run out, the dialog gets null, which cancels
                                // it.
                                string answer = queue.Count > 0 ? queue.Dequeue() : null;
                                if (answer != null) dialog.textBox1.Text = answer;
                                // Setting DialogResult on a modal form closes it, which returns
                                // control to the code that showed it.
                                dialog.DialogResult = answer != null ? DialogResult.OK : DialogResult.Cancel;
                            }
                            else if (form.GetType().Name == "MessageBoxForm")
                            {
                                // The message box form keeps its text in a non-public field, which
                                // is read by reflection before the box is closed.
                                messages.Add((string)form.GetType().GetField("msgbox_text",
                                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                                form.Close();
                            }
                        }
                    };
                    timer.Start();
                    try { job(); }
                    catch (Exception ex) { error = ex; }
                    // Closes any views the job left open, so a later test's Views call does not
                    // see them.
                    Views();
                }
            });
            // WinForms forms and dialogs need a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // Rethrowing through ExceptionDispatchInfo keeps the job's original stack trace, so
            // failed asserts show the line that failed.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return messages;
        }
        /// <summary>
        /// The texts of the open frmImmediateViews, which are closed.
        /// </summary>
        public static string Views()
        {
            string texts = "";
            foreach (frmImmediateView view in Application.OpenForms.OfType<frmImmediateView>().ToList())
            {
                texts += view.textBox1.Text;
                view.Close();
            }
            return texts;
        }
        public static Control Editor(frmMain main)
        {
            // Indexing by control name looks only at the form's direct children.
            return main.Controls["txtEditor"];
        }
        public static string Output(frmMain main)
        {
            return main.Controls["txtOutput"].Text;
        }
        public static ToolStripMenuItem Item(frmMain main, string name)
        {
            // Searches only the first-level drop-down items of the top menus. Single throws unless
            // exactly one name matches.
            return main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripMenuItem>())
                .Single(item => item.Name == name + "ToolStripMenuItem");
        }
        public static void Click(frmMain main, string name)
        {
            // PerformClick runs the item's Click handler at once on this thread, dialogs included.
            Item(main, name).PerformClick();
        }
    }
}
