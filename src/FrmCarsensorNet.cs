/*
 * A Windows Forms window that hosts a WebView2 browser and drives a collection run whose state
 * lives in an AppSession. On load it builds the browser, waits for it to initialize, then fills
 * the data list. The process button starts a run or stops one. Two timers are enabled only while a
 * run is active; one of them saves the whole session to a JSON file named after the session code.
 * ContinueScrape resumes an unfinished session directly at the detail step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        /// <summary>
        /// Remaining countdown seconds, shared by ShowWaiting and TimerWaiting_Tick.
        /// </summary>
        private int waitingSeconds;

        public AppSession Session { get; set; }
        public WebView2Helper Browser { get; set; }
        public WebView2.DevTools.Dom.WebView2DevToolsContext Driver => Browser?.Driver;
        public string UrlUtama { get; set; } = ConfigurationManager.AppSettings["UrlUtama"];
        public string ToolName => Text;
        public string Account => Session.Name;
        public FrmMenu FrmMenu { get; set; }
        public bool IsLastSessionNotCompleted { get; set; }

        public FrmCarsensorNet(AppSession session)
        {
            InitializeComponent();
            Session = session;
            // Captured at construction, before any new run sets IsProcessing, so it reflects
            // whether the stored session was still running.
            IsLastSessionNotCompleted = session.IsProcessing;
            Category.Items.AddRange(Categories.Keys.ToArray());
        }

        private async void FrmCarsensorNet_Load(object sender, EventArgs e)
        {
            SetupBrowser();
            await Browser.InitBrowser();
            await SetDataList(true);
            FrmWithCallBackLoad();
        }

        private void SetupBrowser()
        {
            var webView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            // Filters are registered from the initialization-completed handler, so they are
            // applied once the browser core exists rather than inside SetupBrowser.
            webView.CoreWebView2InitializationCompleted += (sender, e) => ApplyFilterUrls();
            Browser = new WebView2Helper(webView);
            PanelBrowser.Controls.Add(webView);
        }

        private async void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button toggles: during a run it stops, otherwise it starts a fresh run.
            if (Session.IsProcessing)
            {
                StopScrape();
                return;
            }

            // A fresh start replaces the targets and id lists, discarding what the session held
            // from earlier runs.
            Session.TargetLimit = (int)LimitResults.Value;
            Session.Targets = new List<LeadTarget>();
            Session.ListIds = new List<string>();
            Session.ListIdsStr = new List<string>();

            BtnContinue.Visible = false;
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;

            Session.IsProcessing = true;
            // Clearing IsStopScroll lets ScrollAndNextPage run its scrolling phase; ContinueScrape
            // instead sets it to true.
            Session.IsStopScroll = false;

            BtnProses.Text = BaseConfig<UiTexts>.Current.Stop;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;

            await ScrollAndNextPage();
        }

        public void AddLog(string message, string type, bool isShow)
        {
            Session.Logs.Add(new Log { Time = DateTime.Now, Type = type, Message = message });
            Log.AdaPerubahan = true;
        }

        private void SaveSession(bool isSetting)
        {
            // Overwrites the file in the current directory on every call, writing the full session
            // including its logs and targets.
            File.WriteAllText(Session.Code + ".json", JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        private void ShowWaiting(int seconds)
        {
            waitingSeconds = seconds;
            Waiting.Text = $"待機中 {waitingSeconds}秒";
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            waitingSeconds--;
            Waiting.Text = $"待機中 {waitingSeconds}秒";
            // After ShowWaiting(3), the ticks show 2, 1 and then 0, and the third tick also stops
            // the timer and hides the label.
            if (waitingSeconds <= 0)
            {
                StopWaitingIndicator();
            }
        }

        private void ContinueScrape()
        {
            BtnContinue.Visible = false;

            // Resumes only when the last recorded process equals the value from Module1.SERT; in
            // any other case this method just hides the continue button.
            if (Session.LastProcess == Module1.SERT("", 398161923))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
            
                BtnProses.Text = Sunny.UI.BaseConfig<UiTexts>.Current.Stop;
                BtnProses.Enabled = true;

                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                // Goes straight to the detail step and skips scrolling, with the controls locked
                // as in a fresh start.
                GetDetail();
            }
        }

        void StopWaitingIndicator()
        {
            this.TimerWaiting.Stop();
            this.Waiting.Visible = false;
        }

        void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries, so a trailing separator adds an
                // empty string to the filters.
                string[] fUrls = Session.Cfg.FilterUrls.Split(Module1.SERT("\u1757", 986847019), StringSplitOptions.None);
                
                Browser.InitFilterUrl(fUrls, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Undoes the locking done at start and also re-enables the list buttons, then saves the
        /// session with a fresh LastUpdate.
        /// </summary>
        void StopScrape()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            this.Category.Enabled = true;
            this.LimitResults.Enabled = true;
            this.SaveToList.Enabled = true;
            this.BtnAddList.Enabled = true;
            this.BtnRefreshList.Enabled = true;
            this.BtnOtherOptions.Enabled = true;
            this.BtnActions.Enabled = true;

            BtnProses.Text = Sunny.UI.BaseConfig<UiTexts>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;

            // The export button appears only when Result holds at least one row.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            this.timerSaveSetting.Enabled = false;
            this.timerSaveToDb.Enabled = false;
        
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        void AdvanceProgress()
        {
            // Each call advances the progress bar by exactly one step.
            Progres.Value = Progres.Value + 1;
        }
    }
}
