using System;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        private void ApplyReadyState()
        {
            BtnContinue.Visible = false;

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
                string[] fUrls = Session.Cfg.FilterUrls.Split(Module1.SERT("\u1757", 986847019), StringSplitOptions.None);
                
                Browser.InitFilterUrl(fUrls, CoreWebView2WebResourceContext.All);
            }
        }

        void ApplyRunningState()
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

            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            this.timerSaveSetting.Enabled = false;
            this.timerSaveToDb.Enabled = false;
        
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        void AdvanceProgress()
        {
            Progres.Value = Progres.Value + 1;
        }
    }
}
