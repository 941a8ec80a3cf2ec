/*
 * Handles a change of the selected category: the chosen maker name is mapped to a short code,
 * appended to the main URL, and the browser is sent there. Any failure is logged together with the
 * step number reached.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    ///     Form CARSENSOR.net. Form ini khusus untuk melakukan browsing terutama halaman carsensor.net
    /// </summary>
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        /// <summary>
        /// Exact-match lookup from maker names to two-letter codes used in the target URL.
        /// </summary>
        private static readonly Dictionary<string, string> Categories = new Dictionary<string, string>
        {
            { "トヨタ", "TO" },
            { "日産", "NI" },
            { "ホンダ", "HO" },
            { "マツダ", "MA" },
            { "スバル", "SB" },
        };

        private string GetCategoryId(string name)
        {
            // Unknown names yield an empty code instead of throwing.
            return Categories.TryGetValue(name, out var id) ? id : "";
        }

        public async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Holds the last step started, so the log shows where an exception occurred.
            int ErrorStep = 0;
            try
            {
                ErrorStep = 1;
                Session.Category = Category.Text;

                ErrorStep = 2;
                var CategoryId = GetCategoryId(Session.Category);

                ErrorStep = 3;
                var TargetUrl = UrlUtama + Module1.SERT("ሩ", 555618822) + CategoryId;

                ErrorStep = 4;
                if (Browser != null)
                {
                    // Halts any page still loading before the new navigation begins.
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(TargetUrl, 30_000);
                }

            }
            catch (Exception ex)
            {

                // The format receives the failing step number and the exception message.
                AddLog(string.Format(Module1.SERT("", 1881521274), ErrorStep, ex.Message), Module1.SERT("\uE5D1\uE5E6\uE5E6\uE5FB\uE5E6", 940041620), true);
            }

        }
    }
}
