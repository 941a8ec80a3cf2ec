using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// The base of the tool windows.
    /// </summary>
    public class FrmWithCallBack : UIForm
    {
    }
}
