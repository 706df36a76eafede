using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GnuPGNotepad
{
    /// <summary>
    /// One run of gpg, as the settings name it.
    /// </summary>
    public class App : IDisposable
    {
        #region Class Variables
        /// <summary>
        /// Read anew for each run, so a changed setting takes effect at the next one.
        /// </summary>
        Settings Config = new Settings();
        #endregion Class Variables

        #region Public Properties
        public bool IsDisposed { get; private set; }
        public string Arguments { get; set; }
        /// <summary>
        /// Handed to gpg on standard input, then closed. Null sends nothing.
        /// </summary>
        public Stream Input { get; set; }
        /// <summary>
        /// -1 when gpg could not be started or ran past the timeout.
        /// </summary>
        public int ExitCode { get; private set; }
        /// <summary>
        /// What gpg wrote on standard output, from its start.
        /// </summary>
        public MemoryStream Output { get; private set; }
        public string Response
        {
            get
            {
                return Utils.ConvertTo(Output);
            }
        }
        /// <summary>
        /// What gpg wrote on standard error.
        /// </summary>
        public string Messages { get; private set; }
        #endregion Public Properties

        #region Public Methods
        public void Run()
        {
            this.ExitCode = -1;
            this.Output = new MemoryStream();
            try
            {
                string arguments = this.Arguments;
                if (!string.IsNullOrEmpty(Config.HomeDirectory))
                {
                    arguments = string.Format("--homedir \"{0}\" {1}", Config.HomeDirectory, arguments);
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(Config.GPGBinaryPath, arguments)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (Process process = Process.Start(startInfo))
                {
                    // Read and write at once, so a full pipe blocks neither side
                    Task output = process.StandardOutput.BaseStream.CopyToAsync(this.Output);
                    Task<string> messages = process.StandardError.ReadToEndAsync();
                    Task.Run(() =>
                    {
                        if (this.Input != null) Utils.WriteTo(this.Input, process.StandardInput.BaseStream);
                        process.StandardInput.Close();
                    });

                    if (!process.WaitForExit(Config.ApplicationTimeout))
                    {
                        process.Kill();
                        throw new TimeoutException(string.Format("{0} did not finish within {1} ms",
                            Config.GPGBinaryPath, Config.ApplicationTimeout));
                    }
                    Task.WaitAll(output, messages);
                    this.Messages = messages.Result;
                    this.ExitCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Utils.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
            this.Output.Position = 0;
        }

        /// <summary>
        /// Dispose unmanaged resources 
        /// </summary>
        public void Dispose()
        {
            if (!this.IsDisposed)
            {
                Config.Dispose();
                if (this.Output != null) this.Output.Dispose();
                this.IsDisposed = true;
            }
        }
        #endregion Public Methods
    }
}
