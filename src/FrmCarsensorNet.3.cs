using AngleSharp.Html.Parser;
using Obsalin.Common;
using Obsalin.Shared.Extensions;
using Obsalin.Shared.Utility;
using SunnyUI;
using Z.Collections.Extensions;
using RandomHelper = Obsalin.Shared.Utility.RandomHelper;
using Obsalin.Carsensor;
using Obsalin.Shared.Models;
using System;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    /// <summary>
    ///     Form CARSENSOR.net. Form ini khusus untuk melakukan browsing terutama halaman carsensor.net
    /// </summary>
    public partial class FrmCarsensorNet : FrmWithCallBack
    {
        public async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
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
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(TargetUrl, 30_000);
                }

            }
            catch (Exception ex)
            {

                AddLog(string.Format(Module1.SERT("", 1881521274), ErrorStep, ex.Message), Module1.SERT("\uE5D1\uE5E6\uE5E6\uE5FB\uE5E6", 940041620), true);
            }

        }
    }
}
