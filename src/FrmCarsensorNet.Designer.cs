namespace Obsalin
{
    partial class FrmCarsensorNet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.Category = new System.Windows.Forms.ComboBox();
            this.LimitResults = new System.Windows.Forms.NumericUpDown();
            this.SaveToList = new System.Windows.Forms.CheckBox();
            this.BtnProses = new System.Windows.Forms.Button();
            this.BtnContinue = new System.Windows.Forms.Button();
            this.BtnActions = new System.Windows.Forms.Button();
            this.BtnSettings = new System.Windows.Forms.Button();
            this.BtnExportToExcel = new System.Windows.Forms.Button();
            this.BtnAddList = new System.Windows.Forms.Button();
            this.BtnRefreshList = new System.Windows.Forms.Button();
            this.BtnOtherOptions = new System.Windows.Forms.Button();
            this.Progres = new System.Windows.Forms.ProgressBar();
            this.Waiting = new System.Windows.Forms.Label();
            this.PanelBrowser = new System.Windows.Forms.Panel();
            this.Result = new Obsalin.DataList<Obsalin.Lead>();
            this.Log = new Obsalin.DataList<Obsalin.Log>();
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveToDb = new System.Windows.Forms.Timer(this.components);
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);

            this.PanelTop.AutoSize = true;
            this.PanelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.Category, this.LimitResults, this.SaveToList, this.BtnProses, this.BtnContinue, this.BtnActions, this.BtnSettings, this.BtnExportToExcel, this.BtnAddList, this.BtnRefreshList, this.BtnOtherOptions, this.Progres, this.Waiting });
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Name = "PanelTop";

            this.Category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Category.Name = "Category";
            this.Category.Width = 150;
            this.Category.SelectedIndexChanged += new System.EventHandler(this.Category_SelectedIndexChanged);

            this.LimitResults.Maximum = 100000;
            this.LimitResults.Minimum = 1;
            this.LimitResults.Name = "LimitResults";
            this.LimitResults.Value = 10;
            this.LimitResults.Width = 80;

            this.SaveToList.AutoSize = true;
            this.SaveToList.Name = "SaveToList";
            this.SaveToList.Text = "リストに保存";

            this.BtnProses.Enabled = false;
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Text = "開始";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);

            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Text = "続行";
            this.BtnContinue.Visible = false;
            this.BtnContinue.Click += (sender, e) => this.ContinueScrape();

            this.BtnActions.Enabled = false;
            this.BtnActions.Name = "BtnActions";
            this.BtnActions.Text = "再表示";
            this.BtnActions.Click += new System.EventHandler(this.BtnActions_Click);

            this.BtnSettings.Name = "BtnSettings";
            this.BtnSettings.Text = "設定";
            this.BtnSettings.Click += new System.EventHandler(this.BtnSettings_Click);

            this.BtnExportToExcel.AutoSize = true;
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Text = "Excel出力";
            this.BtnExportToExcel.Visible = false;

            this.BtnAddList.AutoSize = true;
            this.BtnAddList.Name = "BtnAddList";
            this.BtnAddList.Text = "リスト追加";

            this.BtnRefreshList.AutoSize = true;
            this.BtnRefreshList.Name = "BtnRefreshList";
            this.BtnRefreshList.Text = "リスト更新";

            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Text = "その他";

            this.Progres.Name = "Progres";
            this.Progres.Visible = false;

            this.Waiting.AutoSize = true;
            this.Waiting.Name = "Waiting";
            this.Waiting.Visible = false;

            this.PanelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBrowser.Name = "PanelBrowser";

            this.Result.AllowUserToAddRows = false;
            this.Result.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Result.Dock = System.Windows.Forms.DockStyle.Right;
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Width = 480;

            this.Log.AllowUserToAddRows = false;
            this.Log.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Log.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Log.Height = 180;
            this.Log.Name = "Log";
            this.Log.ReadOnly = true;

            this.timerSaveSetting.Interval = 5000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);

            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);

            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.PanelBrowser);
            this.Controls.Add(this.Result);
            this.Controls.Add(this.Log);
            this.Controls.Add(this.PanelTop);
            this.Name = "FrmCarsensorNet";
            this.Text = "カーセンサー";
            this.Load += new System.EventHandler(this.FrmCarsensorNet_Load);
        }

        private System.Windows.Forms.FlowLayoutPanel PanelTop;
        private System.Windows.Forms.ComboBox Category;
        private System.Windows.Forms.NumericUpDown LimitResults;
        private System.Windows.Forms.CheckBox SaveToList;
        private System.Windows.Forms.Button BtnProses;
        private System.Windows.Forms.Button BtnContinue;
        private System.Windows.Forms.Button BtnActions;
        private System.Windows.Forms.Button BtnSettings;
        private System.Windows.Forms.Button BtnExportToExcel;
        private System.Windows.Forms.Button BtnAddList;
        private System.Windows.Forms.Button BtnRefreshList;
        private System.Windows.Forms.Button BtnOtherOptions;
        private System.Windows.Forms.ProgressBar Progres;
        private System.Windows.Forms.Label Waiting;
        private System.Windows.Forms.Panel PanelBrowser;
        private Obsalin.DataList<Obsalin.Lead> Result;
        private Obsalin.DataList<Obsalin.Log> Log;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
        private System.Windows.Forms.Timer TimerWaiting;
    }
}
