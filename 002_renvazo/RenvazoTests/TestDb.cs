using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Mono.Data.Sqlite;
using Xunit;

// All tests share one database file: run them one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a fresh database from src/App_Data/schema.sql at the path App.config names,
/// and an HttpContext with an empty session.
/// </summary>
public static class TestDb
{
    // The test folder stands as a hosted web application's root, with the tests' App.config as its
    // web.config: System.Web (Mono) then maps paths, and ConfigurationManager keeps reading these
    // settings once System.Web has taken it over.
    static TestDb()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, root + "web.config", true);
        AppDomain.CurrentDomain.SetData(".appPath", root);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
    }

    public static string FilePath
    {
        get
        {
            SqliteConnectionStringBuilder cs = new SqliteConnectionStringBuilder(ConfigurationManager.AppSettings["SoldenexData"]);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cs.DataSource);
        }
    }

    public static void Fresh()
    {
        string schema = null;
        for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null && schema == null; d = d.Parent)
        {
            string f = Path.Combine(d.FullName, "src", "App_Data", "schema.sql");
            schema = File.Exists(f) ? f : null;
        }
        File.Delete(FilePath);
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + FilePath + ";Version=3;"))
        {
            conn.Open();
            using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(schema), conn))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }

    public static HttpContext NewContext()
    {
        HttpContext context = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"),
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;
        return context;
    }
}
