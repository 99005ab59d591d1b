/*
 * A fixed dialog that shows an initial file-name prefix for editing and returns the edited text
 * through its pattern property.
 */
using System.Windows.Forms;

namespace LightImageViewer
{
    public partial class DeletePattern : Form
    {
        public DeletePattern(string pattern)
        {
            InitializeComponent();
            this.patternTextBox.Text = pattern;
        }

        public string pattern
        {
            get
            {
                return this.patternTextBox.Text;
            }
        }
    }
}
