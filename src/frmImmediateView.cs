using System.Windows.Forms;

namespace GnuPGNotepad
{
    /// <summary>
    /// Shows a read-only text beside the main window. Filled by Utils.ShowImmediateForm.
    /// </summary>
    public partial class frmImmediateView : Form
    {
        public frmImmediateView()
        {
            InitializeComponent();
        }
    }
}
