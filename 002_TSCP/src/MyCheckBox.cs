using System.Windows.Forms;

namespace TSCP
{
    /// <summary>
    /// The special mode check box that Form1 builds in code.
    /// </summary>
    class MyCheckBox : CheckBox
    {
    }
}
