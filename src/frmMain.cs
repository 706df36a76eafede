using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GnuPGNotepad
{
    public partial class frmMain : Form
    {
        #region Class Variables
        /// <summary>
        /// The settings of this session: the active file, the last recipients, the passphrase.
        /// </summary>
        Settings Config = new Settings();
        #endregion Class Variables

        #region Public Methods
        public frmMain()
        {
            InitializeComponent();
            txtOutput.Visible = outputPanelToolStripMenuItem.Checked = Properties.Settings.Default.ShowOutputPanel;
            updateTitle();
        }
        #endregion Public Methods

        #region Internal Methods
        internal void OpenFile(string fileName)
        {
            try
            {
                byte[] data = File.ReadAllBytes(fileName);
                // Binary OpenPGP data starts with bit 7 set, in a byte that starts no UTF-8 text
                if (data.Length > 0 && data[0] >= 0x80 && data[0] < 0xC2)
                {
                    using (App gpg = new App())
                    {
                        gpg.Arguments = "--batch --enarmor";
                        gpg.Input = new MemoryStream(data);
                        if (!runGPG(gpg)) return;
                        txtEditor.Text = gpg.Response;
                    }
                }
                else
                {
                    txtEditor.Text = File.ReadAllText(fileName);
                }
                Config.ActiveFile = fileName;
                updateTitle();
            }
            catch (Exception ex)
            {
                Utils.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
        }
        internal void SaveFile(string fileName)
        {
            try
            {
                string text = txtEditor.Text;
                // A clear-signed text is text, not ASCII armor
                if (Config.SaveBinaryFormat && text.StartsWith("-----BEGIN PGP ")
                    && !text.StartsWith("-----BEGIN PGP SIGNED MESSAGE-----"))
                {
                    using (App gpg = new App())
                    {
                        gpg.Arguments = "--batch --dearmor";
                        gpg.Input = Utils.ConvertTo(text);
                        if (!runGPG(gpg)) return;
                        using (FileStream file = File.Create(fileName))
                        {
                            Utils.WriteTo(gpg.Output, file);
                        }
                    }
                }
                else
                {
                    File.WriteAllText(fileName, text);
                }
                Config.ActiveFile = fileName;
                updateTitle();
            }
            catch (Exception ex)
            {
                Utils.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
        }
        #endregion Internal Methods

        #region Private Methods
        /// <summary>
        /// Runs gpg on the whole text. On success the result replaces the text, except for
        /// Verify, whose verdict is shown.
        /// </summary>
        void RunAction(PGPAction action)
        {
            string arguments = null;
            string passphrase = null;
            if (action == PGPAction.Encrypt || action == PGPAction.SignAndEncrypt)
            {
                string answer;
                Utils.ShowGenericForm("Encrypt", "Recipients, separated by commas:",
                    Config.Recipient ?? string.Join(",", Config.Recipients), false, out answer);
                if (answer == null) return;

                string[] recipients = answer.Split(new char[] { ',' });
                for (int i = 0; i < recipients.Length; i++) recipients[i] = recipients[i].Trim();
                string uid;
                if (!GPGKeys.UIDExists(recipients, out uid))
                {
                    // An empty recipient has had its message from UIDExists
                    if (uid != "") Utils.ShowMessage(string.Format("{0} is not on the keyring", uid), MessageBoxIcon.Warning);
                    return;
                }
                Config.Recipient = answer;
                arguments = "--armor --encrypt -r \"" + string.Join("\" -r \"", recipients) + "\"";
            }
            if (action == PGPAction.SignAndEncrypt || action == PGPAction.Sign)
            {
                GPGKey key = GPGKeys.GetPrivateKey();
                if (key == null)
                {
                    Utils.ShowMessage("There is no secret key to sign with", MessageBoxIcon.Warning);
                    return;
                }
                arguments = string.Format("--local-user {0} {1}",
                    key.Sec.Split(':')[(int)GPGKey.KeyFields.KeyID],
                    action == PGPAction.Sign ? "--clear-sign" : "--sign " + arguments);
            }
            if (action == PGPAction.Decrypt) arguments = "--decrypt";
            if (action != PGPAction.Encrypt && action != PGPAction.Verify)
            {
                if (Config.Passphrase == null)
                {
                    string answer;
                    Utils.ShowGenericForm("Passphrase", "Passphrase of your secret key:", null, true, out answer);
                    if (answer == null) return;
                    Config.Passphrase = answer;
                }
                passphrase = Config.Passphrase;
                arguments = "--pinentry-mode loopback --passphrase-fd 0 " + arguments;
            }

            using (App gpg = new App())
            {
                gpg.Arguments = "--batch " + (action == PGPAction.Verify ? "--verify" : arguments);
                gpg.Input = Utils.ConvertTo(passphrase == null ? txtEditor.Text : passphrase + "\n" + txtEditor.Text);
                if (action == PGPAction.Verify)
                {
                    gpg.Run();
                    txtOutput.Text = gpg.Messages;
                    if (gpg.Messages != null && !outputPanelToolStripMenuItem.Checked) Utils.ShowImmediateForm("Verify", gpg.Messages);
                }
                else if (runGPG(gpg))
                {
                    txtEditor.Text = gpg.Response;
                }
                else if (passphrase != null)
                {
                    // Ask again at the next try
                    Config.Passphrase = null;
                }
            }
        }
        /// <summary>
        /// Shows gpg's messages in the output panel, and shows them as an error when gpg fails.
        /// </summary>
        bool runGPG(App gpg)
        {
            gpg.Run();
            txtOutput.Text = gpg.Messages;
            if (gpg.ExitCode == 0) return true;
            // A gpg that did not run has had its message from App
            if (!string.IsNullOrEmpty(gpg.Messages)) Utils.ShowMessage(gpg.Messages, MessageBoxIcon.Error);
            return false;
        }
        void updateTitle()
        {
            this.Text = Config.ActiveFileName == null ? Application.ProductName
                : string.Format("{0} - {1}", Config.ActiveFileName, Application.ProductName);
        }
        void showKeys(string title, List<GPGKey> keys)
        {
            if (keys == null || keys.Count == 0)
            {
                Utils.ShowImmediateForm(title, "The keyring holds no keys.");
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (GPGKey key in keys)
            {
                text.AppendLine("Key ID:      " + (key.Pub ?? key.Sec).Split(':')[(int)GPGKey.KeyFields.KeyID]);
                if (key.Fingerprint != null)
                {
                    // fpr records hold the fingerprint in the user ID field
                    text.AppendLine("Fingerprint: " + key.Fingerprint.Split(':')[(int)GPGKey.KeyFields.UserID]);
                }
                foreach (string uid in key.UIDs) text.AppendLine("User ID:     " + uid);
                foreach (string email in key.EmailAddresses) text.AppendLine("E-mail:      " + email);
                text.AppendLine();
            }
            Utils.ShowImmediateForm(title, text.ToString());
        }
        #endregion Private Methods

        #region Event Handlers
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            txtEditor.Clear();
            Config.ActiveFile = null;
            updateTitle();
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Config.ActiveFilePath;
                if (dialog.ShowDialog(this) == DialogResult.OK) OpenFile(dialog.FileName);
            }
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Config.ActiveFile == null) saveAsToolStripMenuItem_Click(sender, e);
            else SaveFile(Config.ActiveFile);
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Config.ActiveFilePath;
                if (dialog.ShowDialog(this) == DialogResult.OK) SaveFile(dialog.FileName);
            }
        }
        private void outputPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            txtOutput.Visible = Properties.Settings.Default.ShowOutputPanel = outputPanelToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }
        private void actionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunAction((PGPAction)((ToolStripItem)sender).Tag);
        }
        private void publicKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showKeys("Public Keys", GPGKeys.GetPublicKeys());
        }
        private void secretKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showKeys("Secret Keys", GPGKeys.GetPrivateKeys());
        }
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Dispose();
        }
        #endregion Event Handlers
    }
}
