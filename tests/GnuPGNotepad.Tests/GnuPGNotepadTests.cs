/*
 * Integration tests drive the notepad's main form on a real gpg binary and a shared temporary
 * keyring holding Alice's and Bob's keys. Each form test runs inside Ui.Run, which answers the
 * app's input dialogs in order with the strings passed after the job, and returns the texts of any
 * message boxes. Several tests change the global Properties.Settings.Default, so each one puts the
 * value back afterwards for the tests that follow. Menu items are reached by name through
 * Ui.Click, so renaming a menu item breaks these tests.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GnuPGNotepad;
using Xunit;

namespace GnuPGNotepad.Tests
{
    public class GnuPGNotepadTests : IClassFixture<Keyring>
    {
        /// <summary>
        /// The umlauts and the trailing newline check that saving, opening and the PGP round trips
        /// keep non-ASCII text and line endings byte for byte.
        /// </summary>
        const string Text = "Grüße aus Köln\nsecond line\n";
        // Application.ProductName, as the program sees it
        const string Product = "GnuPG Notepad";
        /// <summary>
        /// xUnit builds one Keyring for the whole class and hands the same instance to every test,
        /// so all tests share one key set and one temporary folder.
        /// </summary>
        readonly Keyring keyring;

        public GnuPGNotepadTests(Keyring keyring)
        {
            this.keyring = keyring;
        }

        #region File menu
        [Fact]
        public void StartShowsAnEmptyText()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                // Before any file is saved, the window title is the product name alone.
                Assert.Equal(Product, main.Text);
                Assert.Equal("", Ui.Editor(main).Text);
            });
        }

        [Fact]
        public void SaveNewAndOpenKeepTheText()
        {
            // The file sits inside the fixture folder, so Keyring.Dispose removes it.
            string file = Path.Combine(keyring.Folder, "note.txt");
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                main.SaveFile(file);
                Assert.Equal(Text, File.ReadAllText(file));
                // Once saved, the title takes the form "file name - product".
                Assert.Equal("note.txt - " + Product, main.Text);

                // New empties the editor and drops the file name from the title.
                Ui.Click(main, "new");
                Assert.Equal("", Ui.Editor(main).Text);
                Assert.Equal(Product, main.Text);

                main.OpenFile(file);
                Assert.Equal(Text, Ui.Editor(main).Text);
                Assert.Equal("note.txt - " + Product, main.Text);
            });
        }

        [Fact]
        public void BinaryFormatIsSavedAsOpenPGPDataAndOpensForDecrypt()
        {
            string file = Path.Combine(keyring.Folder, "note.gpg");
            // The setting is static and shared, so it is reset in finally to keep the other tests
            // writing armored text.
            Properties.Settings.Default.SaveBinaryFormat = true;
            try
            {
                Ui.Run(() =>
                {
                    frmMain main = new frmMain();
                    Ui.Editor(main).Text = Text;
                    // The answers are used in dialog order: the recipient for encrypt, then the
                    // passphrase for decrypt.
                    Ui.Click(main, "encrypt");
                    main.SaveFile(file);
                    // A binary OpenPGP packet starts with a tag byte whose high bit is set, while
                    // armored text starts with '-' (0x2D), where that bit is clear.
                    Assert.Equal(0x80, File.ReadAllBytes(file)[0] & 0x80);

                    Ui.Click(main, "new");
                    main.OpenFile(file);
                    // The binary file is opened as armored text, and decrypt then accepts that
                    // text.
                    Assert.StartsWith("-----BEGIN PGP ARMORED FILE-----", Ui.Editor(main).Text);
                    Ui.Click(main, "decrypt");
                    Assert.Equal(Text, Ui.Editor(main).Text);
                }, "alice@example.org", Keyring.Passphrase);
            }
            finally
            {
                Properties.Settings.Default.SaveBinaryFormat = false;
            }
        }

        [Fact]
        public void OutputPanelStateHoldsAtTheNextStart()
        {
            // Starting from false means a single click must turn the panel on.
            Properties.Settings.Default.ShowOutputPanel = false;
            Ui.Run(() =>
            {
                Ui.Click(new frmMain(), "outputPanel");
                // Reload drops the in-memory values and rereads the saved ones, so this checks
                // that the click saved the setting and not only set it.
                Properties.Settings.Default.Reload();
                Assert.True(Properties.Settings.Default.ShowOutputPanel);
                frmMain next = new frmMain();
                Assert.True(Ui.Item(next, "outputPanel").Checked);
            });
            Properties.Settings.Default.ShowOutputPanel = false;
        }
        #endregion File menu

        #region App and settings
        [Fact]
        public void GpgThatCannotStartFailsWithAMessage()
        {
            Properties.Settings.Default.GPGBinaryPath = "/nonexistent/gpg";
            try
            {
                // The 0 start value means the NotEqual assert only passes if App.Run sets a
                // nonzero exit code itself.
                int exitCode = 0;
                var messages = Ui.Run(() =>
                {
                    using (App gpg = new App { Arguments = "--version" })
                    {
                        gpg.Run();
                        exitCode = gpg.ExitCode;
                    }
                });
                Assert.NotEqual(0, exitCode);
                // Exactly one message box reports the failed start.
                Assert.Single(messages);
            }
            finally
            {
                Properties.Settings.Default.GPGBinaryPath = "/usr/bin/gpg";
            }
        }

        [Fact]
        public void GpgPastTheTimeoutIsEnded()
        {
            // sleep takes the "30" argument as seconds, so only the 300 ms limit can end it
            // quickly.
            Properties.Settings.Default.GPGBinaryPath = "/bin/sleep";
            Properties.Settings.Default.ApplicationTimeout = 300;
            try
            {
                int exitCode = 0;
                Stopwatch clock = Stopwatch.StartNew();
                var messages = Ui.Run(() =>
                {
                    using (App gpg = new App { Arguments = "30" })
                    {
                        gpg.Run();
                        exitCode = gpg.ExitCode;
                    }
                });
                // The 10 s bound is far under the 30 s sleep, so passing shows the process was
                // stopped and not waited for.
                Assert.True(clock.ElapsedMilliseconds < 10000);
                Assert.NotEqual(0, exitCode);
                Assert.Contains("300 ms", messages.Single());
            }
            finally
            {
                Properties.Settings.Default.GPGBinaryPath = "/usr/bin/gpg";
                Properties.Settings.Default.ApplicationTimeout = 0;
            }
        }

        [Fact]
        public void HomeDirectorySettingChoosesTheKeyring()
        {
            // A new, empty home directory with no keys in it.
            string home = keyring.MakeHome("empty");
            Properties.Settings.Default.HomeDirectory = home;
            try
            {
                Assert.Empty(GPGKeys.GetPublicKeys());
                // A primary key with no subkey is listed too
                Keyring.Gpg("--homedir " + home + " --quick-gen-key \"Carol <carol@example.org>\" default sign");
                // gpg lists the sign-only primary key with no encryption subkey, and the parser
                // must still report its one e-mail address.
                Assert.Equal("carol@example.org", GPGKeys.GetPublicKeys().Single().EmailAddresses.Single());
            }
            finally
            {
                Properties.Settings.Default.HomeDirectory = "";
                // Stops the agent that the key generation started for this home; Dispose stops
                // only the agent for GNUPGHOME.
                Process.Start("gpgconf", "--homedir " + home + " --kill gpg-agent").WaitForExit();
            }
            // With the setting cleared, listings fall back to GNUPGHOME, which holds only Alice
            // and Bob.
            Assert.Equal(2, GPGKeys.GetPublicKeys().Count);
        }

        [Fact]
        public void KeyListingsAreParsed()
        {
            var keys = GPGKeys.GetPublicKeys();
            // Keys come back in the order gpg lists them, Alice first and then Bob, and later
            // tests rely on that order.
            Assert.Equal(new[] { "alice@example.org", "bob@example.org" }, keys.SelectMany(key => key.EmailAddresses));
            Assert.Equal(new[] { "Alice <alice@example.org>", "Bob <bob@example.org>" }, keys.SelectMany(key => key.UIDs));
            // Fingerprint and Sec hold the raw colon-listing record, so each starts with its
            // record type.
            Assert.All(keys, key => Assert.StartsWith("fpr:", key.Fingerprint));
            Assert.All(GPGKeys.GetPrivateKeys(), key => Assert.StartsWith("sec:", key.Sec));
            Assert.Equal(2, GPGKeys.GetPrivateKeys().Count);
        }

        [Fact]
        public void UIDExistsNamesTheFirstMissingUid()
        {
            string uid;
            Assert.False(GPGKeys.UIDExists(new[] { "alice@example.org", "nobody@example.org", "bob@example.org" }, out uid));
            Assert.Equal("nobody@example.org", uid);
        }
        #endregion App and settings

        #region PGP actions
        [Fact]
        public void EncryptForTwoThenDecryptGivesTheTextBack()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                Ui.Click(main, "encrypt");
                Assert.StartsWith("-----BEGIN PGP MESSAGE-----", Ui.Editor(main).Text);
                Ui.Click(main, "decrypt");
                Assert.Equal(Text, Ui.Editor(main).Text);
                // With two recipients, gpg's decrypt output in the output panel names both keys.
                Assert.Contains("Alice <alice@example.org>", Ui.Output(main));
                Assert.Contains("Bob <bob@example.org>", Ui.Output(main));
            }, "alice@example.org, bob@example.org", Keyring.Passphrase);
        }

        [Fact]
        public void SignAndEncryptThenDecryptShowsAGoodSignature()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                // Here the only answers are Bob as the recipient and the passphrase for Alice's
                // signing key.
                Ui.Click(main, "signAndEncrypt");
                Assert.StartsWith("-----BEGIN PGP MESSAGE-----", Ui.Editor(main).Text);
                // The passphrase is kept for the session
                Ui.Click(main, "decrypt");
                Assert.Equal(Text, Ui.Editor(main).Text);
                Assert.Contains("Good signature from \"Alice <alice@example.org>\"", Ui.Output(main));
            }, "bob@example.org", Keyring.Passphrase);
        }

        [Fact]
        public void SignThenVerifySaysGoodAndAChangedTextSaysBad()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                Ui.Click(main, "sign");
                string signed = Ui.Editor(main).Text;
                Assert.StartsWith("-----BEGIN PGP SIGNED MESSAGE-----", signed);
                Ui.Click(main, "verify");
                // Verify shows its result in a separate view window, not in the output panel.
                Assert.Contains("Good signature from \"Alice <alice@example.org>\"", Ui.Views());
                // Verifying leaves the signed text in the editor unchanged.
                Assert.Equal(signed, Ui.Editor(main).Text);

                // Changing one word in the signed body makes the same signature check fail.
                Ui.Editor(main).Text = signed.Replace("second", "third");
                Ui.Click(main, "verify");
                Assert.Contains("BAD signature", Ui.Views());
            }, Keyring.Passphrase);
        }

        [Fact]
        public void KeysViewListsBothKeys()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                foreach (string item in new[] { "publicKeys", "secretKeys" })
                {
                    Ui.Click(main, item);
                    string view = Ui.Views();
                    Assert.Contains("Alice <alice@example.org>", view);
                    Assert.Contains("bob@example.org", view);
                    // Index 9 of Bob's colon-split fpr record is the fingerprint field, which both
                    // key views must show.
                    Assert.Contains(GPGKeys.GetPublicKeys()[1].Fingerprint.Split(':')[9], view);
                }
            });
        }

        [Fact]
        public void RecipientNotOnTheKeyringIsNamedAndNothingIsEncrypted()
        {
            var messages = Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                Ui.Click(main, "encrypt");
                // The unknown recipient stops encryption before gpg runs, so the editor keeps the
                // plain text.
                Assert.Equal(Text, Ui.Editor(main).Text);
            }, "alice@example.org,nobody@example.org");
            Assert.Contains("nobody@example.org", messages.Single());
        }

        [Fact]
        public void WrongPassphraseLeavesTheTextAndIsAskedAgain()
        {
            string encrypted = null;
            var messages = Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Editor(main).Text = Text;
                Ui.Click(main, "encrypt");
                encrypted = Ui.Editor(main).Text;
                Ui.Click(main, "decrypt");
                // The first decrypt gets "wrong", fails, and leaves the encrypted text as it was.
                Assert.Equal(encrypted, Ui.Editor(main).Text);
                Ui.Click(main, "decrypt");
                // The agent keeps no passphrase, so the second decrypt asks again and gets the
                // right one.
                Assert.Equal(Text, Ui.Editor(main).Text);
            }, "alice@example.org", "wrong", Keyring.Passphrase);
            Assert.Contains("Bad passphrase", messages.Single());
        }
        #endregion PGP actions
    }
}
