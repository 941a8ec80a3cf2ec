// Stand-in for SunnyUI (namespace Sunny.UI), which is not served here: only the members that the
// program calls, as plain WinForms. The dialogs are virtual so that a test can answer them.
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle
    {
        Orange
    }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        public virtual bool ShowAskDialog(string title, string message, UIStyle style, bool showMask)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public virtual void ShowWarningDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
