using Sunny.UI;
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        public async void FrmWithCallBackLoad()
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;

            AddLog(BaseConfig<UiTexts>.Current.ReadyToStart, UiTexts.name, true);

            if (IsLastSessionNotCompleted)
            {
                IsLastSessionNotCompleted = false;

                var result = ShowAskDialog(
                    "",
                    BaseConfig<UiTexts>.Current.SessionNotCompleted.Replace("", ToolName),
                    UIStyle.Orange,
                    true);
                if (result)
                {
                    BtnContinue.Visible = true;
                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;
                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;

                    ((dynamic)FrmMenu).SetInfo(Account, Result.Datas.Count.ToString());
                    timerSaveSetting.Enabled = true;
                    await Browser.InitDriver("");
                }
                else
                {
                    BtnContinue.Visible = false;

                    Session.Page = 1;
                    Session.ScrollKe = 1;
                    Session.IsProcessing = false;
                    Session.IsStopScroll = false;

                    Session.Targets = new List<LeadTarget>();
                    Session.Logs = new List<Log>();
                    Session.Results = new List<Lead>();
                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;
                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;

                    Session.LastUpdate = DateTime.UtcNow;
                    timerSaveSetting.Enabled = true;
                    await Browser.InitDriver("");
                }
            }
        }

        private async void BtnSettings_Click(object sender, EventArgs e)
        {
            var backup = Session.Cfg.FilterUrls;

            using (var fset = new FrmCarsensorNetSetting(Session))
            {
                fset.Render();
                fset.ShowDialog();
                if (fset.IsOK)
                {
                    SaveSession(true);

                    var current = Session.Cfg.FilterUrls;
                    if (backup != current)
                    {
                        Driver?.DisposeAsync();
                        Browser?.DisposeBrowser();

                        SetupBrowser();

                        await Browser.InitBrowser();
                    }
                }
            }
        }

        private async void BtnActions_Click(object sender, EventArgs e)
        {
            await SetDataList(true);
        }
    }
}
