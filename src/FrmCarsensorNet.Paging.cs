/*
 * Runs one pass of the paging loop for the results list: it waits a random interval, checks the
 * page state, gathers the visible listing links and either moves to the next page or stops. Each
 * pass reads and updates shared Session state (IsStopScroll, IsProcessing, Page, ScrollKe,
 * Targets), which decides whether the pass ends the run, hands off to GetList and GetDetail, or
 * calls itself again. Any exception is logged with the last step reached and ends scraping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin {
    public partial class FrmCarsensorNet {
        private async Task ScrollAndNextPage() {
            // Records the last checkpoint reached, so the catch block can report where a failure
            // happened.
            int step = 0;
            try {
                step = 1;
                this.Session.LastProcess = "จจจ";
                step = 2;
                if (!this.Session.IsStopScroll) {
                    step = 3;
                    // The wait is in seconds, drawn from the configured list-interval range and
                    // multiplied by 1000 for Task.Delay; a result of 3 gives a 3000 ms pause.
                    int waitList = new RandomGenerator().RandomNumber(this.Session.Cfg.IntervalListMin, this.Session.Cfg.IntervalListMax);
                    this.ShowWaiting(waitList);
                    await Task.Delay(waitList * 1000);

                    step = 6;
                    // If the page has no element matching this class, the pass treats it as having
                    // no results and ends the whole scrape, not just paging.
                    HtmlElement resultArea = await WebView2Helper.FindElementSafe(this.Driver, ".reached-page-limit", false);
                    if (resultArea == null) {
                        step = 7;
                        this.StopScrape();
                        this.AddLog(
                            BaseConfig<UiTexts>.Current.NoResultStop,
                            "ꤤ꤃ꤋ꤂",
                            false);
                        this.ShowWarningDialog(BaseConfig<UiTexts>.Current.NoResultStop, false);
                        return;
                    }

                    step = 8;
                    // With no listing title link on the page, scrolling stops and the links
                    // already on the page are gathered before the detail phase begins.
                    HtmlElement cardLink = await WebView2Helper.FindElementSafe(this.Driver, "a.cassetteRecomm.cassetteMain__title.cassetteRecomm__title", false);
                    if (cardLink == null) {
                        step = 9;
                        this.Session.IsStopScroll = true;
                        this.AddLog(
                            BaseConfig<UiTexts>.Current.ReachedLimitList,
                            "◦◁◉◀",
                            false);
                        await this.GetList();
                        this.GetDetail();
                        return;
                    }

                    step = 10;
                    // Caps the scroll count for a page. Above 1000, paging stops and the run moves
                    // on to gathering links and details, the same as when no links are found.
                    if (this.Session.ScrollKe > 1000) {
                        step = 11;
                        this.Session.IsStopScroll = true;
                        this.AddLog(
                            string.Format("ឲ៹\u17B4៩\u17EAឲ៸\u17B4", BaseConfig<UiTexts>.Current.ReachedLimitScroll, this.Session.ScrollKe),
                            "嗮嗉嗁嗈",
                            false);
                        await this.GetList();
                        this.GetDetail();
                        return;
                    }

                    // Ends this pass quietly when processing was turned off during the wait.
                    // IsStopScroll is not set here.
                    if (!this.Session.IsProcessing) {
                        return;
                    }
                    step = 12;
                    if (cardLink != null) {
                        await cardLink.ScrollIntoViewIfNeededAsync(null);
                    }
                }

                step = 13;
                // Runs whether or not the scroll block above ran, so a pass with IsStopScroll
                // already set still gathers links from the current page.
                List<HtmlElement> cardLinks = await this.GetList();
                int count = cardLinks.Count;
                if (this.Session.IsDebug) {
                    this.AddLog(
                        $"P{this.Session.Page}: {count}件を取得しています…（対象済み:{this.Session.Targets.Count}件）",
                        "",
                        false);
                }

                step = 14;
                if (count > 0) {
                    step = 15;
                    await this.GetList();
                    if (!this.Session.IsProcessing) {
                        return;
                    }

                    step = 16;
                    HtmlElement lastCardLink = cardLinks.LastOrDefault();
                    if (lastCardLink != null) {
                        await lastCardLink.ScrollIntoViewIfNeededAsync(null);
                    }

                    step = 17;
                    // Stops once Targets.Count reaches TargetLimit. For example, with a limit of
                    // 100 and 100 targets, the pass goes straight to the detail phase.
                    if (!(this.Session.Targets.Count < this.Session.TargetLimit)) {
                        this.Session.IsStopScroll = true;
                        this.AddLog(
                            $"{BaseConfig<UiTexts>.Current.ReachedLimitTarget}：対象物件数が{this.Session.TargetLimit}件を超えたため、残りのデータは取得を行いません。（{BaseConfig<UiTexts>.Current.Data}）",
                            "礷礐礘礑",
                            false);
                        this.GetDetail();
                        return;
                    }

                    step = 18;
                    HtmlElement nextBtn = await WebView2Helper.FindElementSafe(this.Driver, "⩧⩧⨪⨽⨼⨼⨧⨦⨓⨈⨫⨤⨩⨻⨻⩵⩯⨪⨼⨦⨎⨽⨦⨫⩨⨸⨩⨯⨭⨺⨗⨗⨪⨼⨦⨗⨗⨦⨭⨰⨼⩯⨕", false);

                    step = 20;
                    if (!(count < 1)) {
                        // The page number is advanced and the scroll count reset before the click,
                        // so the log below already shows the new page.
                        this.Session.Page += 1;
                        this.Session.ScrollKe = 1;
                        step = 21;
                        if (nextBtn != null) {
                            step = 22;
                            int waitNext = new RandomGenerator().RandomNumber(this.Session.Cfg.IntervalNextPageMin, this.Session.Cfg.IntervalNextPageMax);
                            this.ShowWaiting(waitNext);
                            await Task.Delay(waitNext * 1000);
                            if (!this.Session.IsProcessing) {
                                return;
                            }

                            step = 23;
                            this.AddLog(
                                $"{BaseConfig<UiTexts>.Current.GoToPage}：{this.Session.Page}",
                                "\uF8CB\uF8EC\uF8E4\uF8ED",
                                false);
                            await nextBtn.ScrollIntoViewIfNeededAsync(null);
                            await nextBtn.ClickAsync(null);

                            step = 24;
                            // After the click, a second random wait is drawn from the same
                            // next-page range before the next pass starts.
                            int waitAfterClick = new RandomGenerator().RandomNumber(this.Session.Cfg.IntervalNextPageMin, this.Session.Cfg.IntervalNextPageMax);
                            this.ShowWaiting(waitAfterClick);
                            await Task.Delay(waitAfterClick * 1000);
                        } else {
                            // A missing next-page link is only logged. IsStopScroll stays false,
                            // so the loop below starts another pass.
                            this.AddLog(
                                BaseConfig<UiTexts>.Current.LinkNextPageNotFound,
                                "原厸厰厹",
                                false);
                        }
                    }
                } else {
                    // No links were found on this page, so paging is marked stopped and the scrape
                    // ends.
                    this.Session.IsStopScroll = true;
                    this.AddLog(
                        BaseConfig<UiTexts>.Current.NoResultStop,
                        "停止：一ページ目で何も見つかりませんでした",
                        false);
                    this.StopScrape();
                }

                step = 25;
                // The loop continues by calling itself again only while IsStopScroll is still
                // false.
                if (!this.Session.IsStopScroll) {
                    this.ScrollAndNextPage();
                }
            } catch (Exception ex) {
                // Any failure inside the pass is logged with the step number and exception
                // message, then scraping stops.
                this.AddLog(
                    string.Format("⠼⠌⠝⠀⠃⠃⠮⠁⠋⠡⠊⠗⠛⠿⠎⠈⠊⡏⠜⠛⠊⠟⡏⠔⡟⠒⡏⡕⡏⠔⡞⠒", step, ex.Message),
                    "麦麑麑麌麑",
                    false);
                this.StopScrape();
            }
        }
    }
}
