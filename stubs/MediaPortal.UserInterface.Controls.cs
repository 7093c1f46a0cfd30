// Stand-in for MediaPortal 1's configuration controls (MediaPortal.UserInterface.Controls):
// thin subclasses of the Windows Forms controls.
using System.Drawing;
using System.Windows.Forms;

namespace MediaPortal.UserInterface.Controls
{
    public class MPConfigForm : Form
    {
    }

    public class MPButton : Button
    {
    }

    public class MPLabel : Label
    {
    }

    public class MPCheckBox : CheckBox
    {
    }

    public class MPTextBox : TextBox
    {
        public Color BorderColor { get; set; }
    }

    public class MPComboBox : ComboBox
    {
        public Color BorderColor { get; set; }
    }

    public class MPNumericUpDown : NumericUpDown
    {
    }

    public class MPListView : ListView
    {
        public bool AllowRowReorder { get; set; }
    }
}
