/*
 * Empty form whose constructor only builds the designer-generated layout.
 */
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class OnyxForm : Form
    {
        public OnyxForm()
        {
            InitializeComponent();
        }
    }
}
