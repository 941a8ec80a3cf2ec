using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    /// <summary>
    /// The main window: opens the Carsensor window with its session, and shows the account and its
    /// count of results.
    /// </summary>
    public class FrmMenu : Form
    {
        private readonly Label LblInfo = new Label { Name = "LblInfo", Dock = DockStyle.Fill };

        public FrmMenu()
        {
            Text = "メニュー";
            Controls.Add(LblInfo);
            Shown += (sender, e) => new FrmCarsensorNet(LoadSession("carsensor")) { FrmMenu = this }.Show();
        }

        /// <summary>
        /// The session saved in the file named after its code, else a new one with default settings.
        /// </summary>
        public static AppSession LoadSession(string code)
        {
            var file = code + ".json";
            return File.Exists(file)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file))
                : new AppSession(code, Environment.UserName, new AppSettings());
        }

        public void SetInfo(string account, string count)
        {
            LblInfo.Text = $"{account}：{count}件";
        }
    }
}
