using System.Windows.Forms;

namespace GnuPGNotepad
{
    /// <summary>
    /// Asks for one line of text. Filled and read by Utils.ShowGenericForm.
    /// </summary>
    public partial class frmGenericForm : Form
    {
        public frmGenericForm()
        {
            InitializeComponent();
        }
    }
}
