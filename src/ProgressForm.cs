/*
 * Fixed dialog, no control box, whose progress bar shows the value passed to SetPercent.
 */
namespace Setup
{
    using System.Windows.Forms;

    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();
        }

        public void SetPercent(int percent)
        {
            progressBar.Value = percent;
        }
    }
}
