/*
 * Scrapes listing pages into a per-session target list and then visits each target to record a
 * title and phone number, all kept in the shared Session object. On load it either resumes an
 * unfinished session by rebinding its saved logs and results, or resets the session, then starts
 * the save timer and initializes the browser driver. GetList fills Session.Targets from the
 * current page, and GetDetail works through the targets not yet visited, adding leads to
 * Session.Results. Changing FilterUrls in the settings dialog rebuilds the browser.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        public async void FrmWithCallBackLoad()
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;

            AddLog(BaseConfig<UiTexts>.Current.ReadyToStart, UiTexts.name, true);

            // Only an unfinished previous session leads to the prompt and browser initialization;
            // the flag is cleared first so the question is asked once.
            if (IsLastSessionNotCompleted)
            {
                IsLastSessionNotCompleted = false;

                var result = ShowAskDialog(
                    "",
                    BaseConfig<UiTexts>.Current.SessionNotCompleted.Replace("{ToolName}", ToolName),
                    UIStyle.Orange,
                    true);
                // Accepting keeps the saved logs and results and shows the Continue button.
                if (result)
                {
                    BtnContinue.Visible = true;
                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;
                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;

                    FrmMenu.SetInfo(Account, Result.Datas.Count.ToString());
                    timerSaveSetting.Enabled = true;
                    await Browser.InitDriver("");
                }
                else
                {
                    // Declining restarts paging and scrolling at 1, clears the flags, and swaps in
                    // new empty target, log and result lists.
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
            // The value before the dialog is compared with != afterwards, and the browser is
            // rebuilt only when they differ.
            var backup = Session.Cfg.FilterUrls;

            using (var fset = new FrmCarsensorNetSetting(Session))
            {
                fset.Render();
                fset.ShowDialog();
                if (fset.IsOK)
                {
                    SaveSession(true);

                    if (backup != Session.Cfg.FilterUrls)
                    {
                        // The driver is disposed before the browser, which is then set up and
                        // initialized again so the new filter applies.
                        if (Driver != null)
                        {
                            await Driver.DisposeAsync();
                        }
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

        /// <summary>
        /// Points both grids at the session lists; isRefresh decides whether they are marked as
        /// changed.
        /// </summary>
        private Task SetDataList(bool isRefresh)
        {
            Log.Datas = Session.Logs;
            Log.AdaPerubahan = isRefresh;
            Result.Datas = Session.Results;
            Result.AdaPerubahan = isRefresh;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each link's href is its id, added only while Targets is below TargetLimit and the id is
        /// not in ListIds. With a limit of 50 and 48 targets, five new links add two. All found
        /// links are returned, including skipped ones.
        /// </summary>
        private async Task<List<HtmlElement>> GetList()
        {
            var links = (await Driver.QuerySelectorAllAsync("a.cassetteRecomm.cassetteMain__title.cassetteRecomm__title")).ToList();
            foreach (var link in links)
            {
                var id = await link.GetAttributeAsync<string>("href");
                if (Session.Targets.Count < Session.TargetLimit && !Session.ListIds.Contains(id))
                {
                    Session.ListIds.Add(id);
                    // The relative href is resolved against UrlUtama.
                    Session.Targets.Add(new LeadTarget { Id = id, Url = new Uri(new Uri(UrlUtama), id).ToString() });
                }
            }
            return links;
        }

        private async void GetDetail()
        {
            Session.LastProcess = Module1.SERT("", 398161923);
            // Targets whose id is already in ListIdsStr are skipped, so a resumed run starts its
            // progress at the finished count, for example 8 of 20.
            var targets = Session.Targets.Where(target => !Session.ListIdsStr.Contains(target.Id)).ToList();
            Progres.Maximum = Session.Targets.Count;
            Progres.Value = Session.Targets.Count - targets.Count;

            foreach (var target in targets)
            {
                // The random wait is in seconds and converted to milliseconds for the delay.
                int wait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                ShowWaiting(wait);
                await Task.Delay(wait * 1000);
                // Stopping during the wait ends the loop before navigation and without calling
                // StopScrape.
                if (!Session.IsProcessing)
                {
                    return;
                }

                await Browser.NavigateAndWaitAsync(target.Url, 30_000);
                var title = await WebView2Helper.FindElementSafe(Driver, "h1", false);
                // Substring(4) removes the "tel:" prefix; missing elements give empty strings.
                var phone = await WebView2Helper.FindElementSafe(Driver, "a[href^='tel:']", false);
                var lead = new Lead
                {
                    Title = title == null ? "" : (await title.GetInnerTextAsync()).Trim(),
                    Phone = phone == null ? "" : (await phone.GetAttributeAsync<string>("href")).Substring(4),
                    Url = target.Url,
                };
                // A lead without a phone is dropped when IsSaveOnlyHasPhone is set, but its target
                // is still marked visited so it is not retried.
                if (!(Session.Cfg.IsSaveOnlyHasPhone && lead.Phone == ""))
                {
                    Session.Results.Add(lead);
                    Result.AdaPerubahan = true;
                }
                Session.ListIdsStr.Add(target.Id);
                AdvanceProgress();
            }

            StopScrape();
        }
    }
}
