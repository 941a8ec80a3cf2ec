/*
 * A settings dialog for one AppSession. Render must run before the dialog is shown: it puts a JSON
 * round-trip copy of session.Cfg into the PropertyGrid, so edits change only that copy. Pressing
 * OK makes the edited copy the session's Cfg and sets IsOK. Cancel leaves the session's settings
 * as they were.
 */
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    /// <summary>
    /// The settings dialog: edits a copy of the session's settings, which OK keeps.
    /// </summary>
    public class FrmCarsensorNetSetting : Form
    {
        private readonly AppSession session;
        private readonly PropertyGrid Settings = new PropertyGrid { Name = "Settings", Dock = DockStyle.Fill };
        private readonly Button BtnOK = new Button { Name = "BtnOK", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        private readonly Button BtnCancel = new Button { Name = "BtnCancel", Text = "キャンセル", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

        public bool IsOK { get; set; }

        public FrmCarsensorNetSetting(AppSession session)
        {
            this.session = session;
            Text = "設定";
            ClientSize = new System.Drawing.Size(420, 480);
            Controls.Add(Settings);
            Controls.Add(BtnOK);
            Controls.Add(BtnCancel);
            AcceptButton = BtnOK;
            CancelButton = BtnCancel;
            BtnOK.Click += (sender, e) =>
            {
                session.Cfg = (AppSettings)Settings.SelectedObject;
                IsOK = true;
            };
        }

        public void Render()
        {
            // The copy holds only what Json.NET serializes, so any member it skips comes back at
            // its default value.
            Settings.SelectedObject = JsonConvert.DeserializeObject<AppSettings>(JsonConvert.SerializeObject(session.Cfg));
        }
    }
}
