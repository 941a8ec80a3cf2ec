/*
 * Drives the tool window end to end against static pages that a local HttpListener serves. Dialogs
 * are answered by overrides, and the message loop is pumped by hand. Each test opens forms on the
 * test thread and waits on form state through Wait. It then checks the session, the grids, the
 * paths the server was asked for, and the session's JSON file in the working directory. Tests run
 * one at a time because they share the synchronization context, the open forms and that directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Sunny.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job runs in FrmCarsensorNet as the program joins it, on pages of stubs/site served on 127.0.0.1.
public class FrmCarsensorNetTests : IDisposable
{
    private static readonly string Site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
    private readonly HttpListener server = new HttpListener();
    /// <summary>
    /// Every path the server was asked for, in order. It is filled on the server thread under a
    /// lock.
    /// </summary>
    private readonly List<string> requested = new List<string>();
    private readonly List<Form> forms = new List<Form>();
    private readonly string url;

    /// <summary>
    /// Answers each ask dialog with Answer and keeps the last warning in Warning instead of showing
    /// a message box, so no test stops on a dialog.
    /// </summary>
    private class TestForm : FrmCarsensorNet
    {
        public bool Answer;
        public string Warning;

        public TestForm(AppSession session) : base(session)
        {
        }

        public override bool ShowAskDialog(string title, string message, UIStyle style, bool showMask) => Answer;

        public override void ShowWarningDialog(string message, bool showMask) => Warning = message;
    }

    public FrmCarsensorNetTests()
    {
        // Port 0 makes the system choose a free port. Its number is read, then the port is
        // released for HttpListener to bind.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
        port.Stop();
        server.Prefixes.Add(url);
        server.Start();
        // A background thread, so the serving loop doesn't keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
        // On Mono, HttpListener can't parse a request once AngleSharp has registered its code pages
        // unless it has parsed one before.
        new WebClient().DownloadData(url + "detail1.html");
        // The warm-up request was recorded too. Clearing leaves only the requests a test itself
        // causes.
        requested.Clear();
    }

    private void Serve()
    {
        while (server.IsListening)
        {
            var context = server.GetContext();
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            lock (requested)
            {
                requested.Add(path);
            }
            // Trimming the slashes makes Path.Combine treat the path as relative to Site. For
            // example, "/" gives Site itself, which the next line turns into Site/index.html.
            var file = Path.Combine(Site, path.Trim('/'));
            file = Directory.Exists(file) ? Path.Combine(file, "index.html") : file;
            var body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
            // A missing file gets a 404 with an empty body.
            context.Response.StatusCode = File.Exists(file) ? 200 : 404;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        forms.ForEach(form => form.Dispose());
        server.Close();
    }

    private static AppSession NewSession()
    {
        // Zero intervals remove every wait between pages. The Guid code gives each test its own
        // session file.
        var cfg = new AppSettings { IntervalListMax = 0, IntervalListMin = 0, IntervalNextPageMax = 0, IntervalNextPageMin = 0, IntervalDetailMax = 0, IntervalDetailMin = 0 };
        return new AppSession(Guid.NewGuid().ToString(), "tester", cfg);
    }

    private static AppSession SaveAndLoad(AppSession session)
    {
        // Written under the code's file name, then read back through FrmMenu.LoadSession, so the
        // form gets the session the same way the menu hands it over.
        File.WriteAllText(session.Code + ".json", JsonConvert.SerializeObject(session));
        return FrmMenu.LoadSession(session.Code);
    }

    /// <summary>
    /// Reads what the form last wrote to the session file, not the live session.
    /// </summary>
    private static AppSession Saved(AppSession session) => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(session.Code + ".json"));

    /// <summary>
    /// Searches nested controls too. It throws when no control has the name.
    /// </summary>
    private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

    /// <summary>
    /// Pumps the message loop so that timers, clicks and await continuations run on this thread.
    /// The test fails after 20 seconds.
    /// </summary>
    private static void Wait(Func<bool> done)
    {
        var until = DateTime.Now.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.Now < until, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    private TestForm Open(AppSession session, bool answer = false, FrmMenu menu = null)
    {
        // The form's awaits resume through this context, which posts to the message loop that Wait
        // pumps.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        var form = new TestForm(session) { Answer = answer, UrlUtama = url, FrmMenu = menu };
        forms.Add(form);
        form.Show();
        // BtnProses starts disabled, so its turning enabled is taken as the form being ready.
        Wait(() => Find<Button>(form, "BtnProses").Enabled);
        return form;
    }

    private TestForm OpenList(AppSession session)
    {
        var form = Open(session);
        Find<ComboBox>(form, "Category").SelectedItem = "トヨタ";
        // Picking a category navigates the browser. The expected title shows that the list page
        // has loaded.
        Wait(() => form.Browser.WebView.CoreWebView2.DocumentTitle == "トヨタの中古車");
        return form;
    }

    private static void Run(TestForm form, int limit)
    {
        Find<NumericUpDown>(form, "LimitResults").Value = limit;
        Find<Button>(form, "BtnProses").PerformClick();
        // The run is over once the session leaves its processing state.
        Wait(() => !form.Session.IsProcessing);
    }

    [Fact]
    public void Open_SessionSavedWhileProcessing_ContinuesOnYesAndIsClearedOnNo()
    {
        var saved = NewSession();
        // Saved mid-run, so opening asks whether to continue. Answer true says yes.
        saved.IsProcessing = true;
        saved.Results.Add(new Lead { Title = "トヨタ プリウス", Phone = "0311112222" });
        saved.Logs.Add(new Log { Message = "前回" });
        var menu = new FrmMenu();
        forms.Add(menu);

        var form = Open(SaveAndLoad(saved), true, menu);
        // Two log rows: the saved entry plus one that the form adds.
        Wait(() => Find<DataGridView>(form, "Result").Rows.Count == 1 && Find<DataGridView>(form, "Log").Rows.Count == 2);
        Assert.True(Find<Button>(form, "BtnContinue").Visible);
        // The menu shows the session's account and its one result in SetInfo's format.
        Assert.Equal("tester：1件", Find<Label>(menu, "LblInfo").Text);

        // Reopens the same session file with Answer false. Saying no must clear the saved run, its
        // results and its logs.
        var cleared = Open(FrmMenu.LoadSession(saved.Code), false);
        Assert.False(Find<Button>(cleared, "BtnContinue").Visible);
        Assert.False(cleared.Session.IsProcessing);
        Assert.Empty(cleared.Session.Results);
        Assert.Empty(cleared.Session.Logs);
    }

    [Fact]
    public void Settings_ChangedFilterUrls_BlocksMatchingPagesAndIsSaved()
    {
        var form = Open(NewSession());
        // A timer fills in the dialog while it is open. It stops on finding the dialog, so it acts
        // only once.
        var timer = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.OfType<FrmCarsensorNetSetting>().SingleOrDefault();
            if (dialog != null)
            {
                timer.Stop();
                ((AppSettings)Find<PropertyGrid>(dialog, "Settings").SelectedObject).FilterUrls = "*detail1*";
                Find<Button>(dialog, "BtnOK").PerformClick();
            }
        };
        Find<Button>(form, "BtnSettings").PerformClick();

        // Navigating to a blocked address finishes at once, so this poll ends on its first call.
        Wait(() => form.Browser.NavigateAndWaitAsync(url + "detail1.html", 5000).IsCompleted);
        var loaded = form.Browser.NavigateAndWaitAsync(url + "detail2.html", 5000);
        Wait(() => loaded.IsCompleted);
        // Only detail2 reached the server, because the blocked address never loaded.
        Assert.Equal(new[] { "/detail2.html" }, requested);
        Assert.Equal("*detail1*", Saved(form.Session).Cfg.FilterUrls);
    }

    [Fact]
    public void Category_GoesToUrlUtamaWithTheCategoryPath()
    {
        var form = OpenList(NewSession());
        Assert.Equal(url + "ሩTO", form.Browser.WebView.CoreWebView2.Source);
    }

    [Fact]
    public void Start_TakesTargetsUpToTheLimitAndAResultFromEachDetailPage()
    {
        var form = OpenList(NewSession());
        // With a limit of 2, the run takes two targets from the list page and one result per
        // detail page, in list order.
        Run(form, 2);
        Assert.Equal(2, form.Session.Targets.Count);
        Assert.Equal(new[] { "0311112222", "0633334444" }, form.Session.Results.Select(lead => lead.Phone));
        Assert.Equal("トヨタ プリウス", form.Session.Results[0].Title);
        // Once the run ends, the button reads Start again, and the saved file no longer marks the
        // run as processing.
        Assert.Equal(BaseConfig<UiTexts>.Current.Start, Find<Button>(form, "BtnProses").Text);
        Assert.False(Saved(form.Session).IsProcessing);
    }

    [Fact]
    public void Start_OnAPageWithoutReachedPageLimit_StopsWithNoResultStop()
    {
        var form = Open(NewSession());
        // A detail page has no .reached-page-limit element, unlike the list page (see the
        // FindElementSafe test), so a run started there stops with NoResultStop.
        var loaded = form.Browser.NavigateAndWaitAsync(url + "detail1.html", 5000);
        Wait(() => loaded.IsCompleted);
        Run(form, 2);
        Assert.Equal(BaseConfig<UiTexts>.Current.NoResultStop, form.Warning);
        Assert.Equal(BaseConfig<UiTexts>.Current.NoResultStop, form.Session.Logs.Last().Message);
        Assert.Empty(form.Session.Targets);
    }

    [Fact]
    public void Continue_VisitsOnlyTheTargetsNotYetDone()
    {
        var saved = NewSession();
        saved.IsProcessing = true;
        for (int i = 1; i <= 3; i++)
        {
            // Id is the link as found on the list page, and Url is the full address.
            saved.Targets.Add(new LeadTarget { Id = $"/detail{i}.html", Url = $"{url}detail{i}.html" });
        }
        // detail1 is recorded as done, so continuing skips it.
        saved.ListIdsStr.Add("/detail1.html");

        var form = Open(SaveAndLoad(saved), true);
        Find<Button>(form, "BtnContinue").PerformClick();
        Wait(() => !form.Session.IsProcessing);
        Assert.Equal(new[] { "/detail2.html", "/detail3.html" }, requested);
        Assert.Equal(2, form.Session.Results.Count);
    }

    [Fact]
    public void IsSaveOnlyHasPhone_DetailPageWithoutPhoneGivesNoResult()
    {
        var session = NewSession();
        session.Cfg.IsSaveOnlyHasPhone = true;
        var form = OpenList(session);
        Run(form, 3);
        // Three pages are visited (three ids recorded), but with IsSaveOnlyHasPhone the page
        // without a phone adds no result.
        Assert.Equal(3, form.Session.ListIdsStr.Count);
        Assert.Equal(new[] { "トヨタ プリウス", "トヨタ アクア" }, form.Session.Results.Select(lead => lead.Title));
    }

    [Fact]
    public async Task FindElementSafe_IsNullWhereNothingMatchesTheQueryFailsOrThereIsNoContext()
    {
        var form = OpenList(NewSession());
        // The list page has a .reached-page-limit element and no h1. "a[" is an invalid selector,
        // and its error is swallowed because throwOnError is false.
        Assert.NotNull(await WebView2Helper.FindElementSafe(form.Driver, ".reached-page-limit", false));
        Assert.Null(await WebView2Helper.FindElementSafe(form.Driver, "h1", false));
        Assert.Null(await WebView2Helper.FindElementSafe(form.Driver, "a[", false));
        Assert.Null(await WebView2Helper.FindElementSafe(null, "a", false));
    }

    [Fact]
    public void OlxUser_ReadsTheSitesUserJson()
    {
        var user = JsonConvert.DeserializeObject<OlxUser>(@"{""data"":{""id"":7,""name"":""Budi"",""has_phone"":true,
            ""showroom_address"":{""Pincode"":""12345"",""city"":""Jakarta"",""latitude"":""-6.2""},
            ""images"":[{""id"":9000000000,""url"":""https://img.example/1.jpg"",""height"":400}]}}");
        Assert.Equal(7, user.data.id);
        Assert.Equal("Budi", user.data.name);
        Assert.True(user.data.has_phone);
        Assert.Equal("12345", user.data.showroom_address.Pincode);
        Assert.Equal("-6.2", user.data.showroom_address.latitude);
        // 9000000000 is above Int32.MaxValue (2147483647), so the image id needs a 64-bit field.
        // The latitude stays a string.
        Assert.Equal(9000000000, user.data.images.Single().id);
        Assert.Equal("https://img.example/1.jpg", user.data.images[0].url);
    }
}
