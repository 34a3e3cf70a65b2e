/*
 * Exercises SoldenexData, the SQL helper behind the panel, on a fresh SQLite file from
 * TestDb.Fresh. AddNews writes rows straight through Mono.Data.Sqlite, so the helper's reads can
 * be checked against known ids and dates. Parameters added with AddParameter stay on the helper
 * and serve every later query; adding a name again replaces its value. The tests cover the seeded
 * admin and settings rows, skip-and-take paging, "top n" queries, string-typed date and int
 * parameters, the zero and empty results when no rows match, and a deleted database file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Mono.Data.Sqlite;
using soldenex.com;
using Xunit;

public class SoldenexDataTests
{
    private readonly SoldenexData data = new SoldenexData();

    public SoldenexDataTests()
    {
        TestDb.Fresh();
    }

    // 20 news rows, ids 1..20; row i is of type "t" + (i % 2), added i days after 2020-01-01.
    private static void AddNews()
    {
        // Inserts go in directly, not through the helper, so the paging and parameter tests do not
        // depend on the helper's write path.
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + TestDb.FilePath + ";Version=3;"))
        {
            conn.Open();
            for (int i = 1; i <= 20; i++)
            {
                new SqliteCommand("insert into [soldenex_news] (title,newstype,addtime) values ('n" + i + "','t" + (i % 2) + "','"
                    + new DateTime(2020, 1, 1).AddDays(i).ToString("yyyy-MM-dd HH:mm:ss") + "')", conn).ExecuteNonQuery();
            }
        }
    }

    [Fact]
    public void FreshDatabaseHoldsAdminAndSettings()
    {
        // The seeded admin password is stored as the lower-case hex MD5 of "admin888". The fresh
        // database holds one settings row and 19 soldenex tables.
        Assert.Equal(string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("admin888")).Select(b => b.ToString("x2"))),
            data.getname("select [password] from [soldenex_admin] where username='admin'"));
        Assert.Equal(1, data.getnum("select count(*) from [soldenex_system]"));
        Assert.Equal(19, data.getnum("select count(*) from sqlite_master where type='table' and name like 'soldenex%'"));
    }

    [Fact]
    public void PagingSkipsStartRowsAndTakesCount()
    {
        AddNews();
        // With ids 20 down to 1, skipping 8 and taking 8 yields ids 12 to 5. Skipping 16 leaves
        // only ids 4 to 1, so 4 rows.
        DataTable page2 = data.gettable("select * from [soldenex_news] order by id desc", 8, 8);
        Assert.Equal(8, page2.Rows.Count);
        Assert.Equal(12L, page2.Rows[0]["id"]);
        Assert.Equal(5L, page2.Rows[7]["id"]);
        Assert.Equal(4, data.gettable("select * from [soldenex_news] order by id desc", 16, 8).Rows.Count);
        Assert.Equal(20, data.gettable("select * from [soldenex_news]").Rows.Count);
    }

    [Fact]
    public void TopBecomesLimit()
    {
        AddNews();
        // "top 3" returns three rows, newest first, so the title column of the first row is n20.
        // With the t1 filter, 10 odd rows match and top 8 keeps 8.
        DataTable dt = data.gettable("select top 3 id,title from [soldenex_news] order by id desc");
        Assert.Equal(3, dt.Rows.Count);
        Assert.Equal("n20", dt.Rows[0].ItemArray.GetValue(1).ToString());
        data.AddParameter("@newstype", "t1", DbType.String, 50, ParameterDirection.Input);
        Assert.Equal(8, data.gettable("select top 8 id,title from [soldenex_news] where newstype = @newstype").Rows.Count);
    }

    [Fact]
    public void DateParametersGivenAsStringsCompareWithStoredDates()
    {
        AddNews();
        data.AddParameter("@sdate", new DateTime(2020, 1, 5).ToString(), DbType.DateTime, 0, ParameterDirection.Input);
        data.AddParameter("@edate", new DateTime(2020, 1, 10, 12, 0, 0).ToString(), DbType.DateTime, 0, ParameterDirection.Input);
        data.AddParameter("@keyword", "%t%", DbType.String, 0, ParameterDirection.Input);
        // The same parameters serve the count and then the list.
        Assert.Equal(6, data.getnum("select count(*) from [soldenex_news] where newstype like @keyword and addtime >= @sdate and addtime <= @edate"));
        Assert.Equal(6, data.gettable("select * from [soldenex_news] where addtime >= @sdate and addtime <= @edate").Rows.Count);
        // Adding a name again replaces its value; ints given as text are converted.
        data.AddParameter("@keyword", "%t1%", DbType.String, 0, ParameterDirection.Input);
        data.AddParameter("@id", "5", DbType.Int32, 0, ParameterDirection.Input);
        Assert.Equal(3, data.getnum("select count(*) from [soldenex_news] where newstype like @keyword and addtime >= @sdate and addtime <= @edate"));
        Assert.Equal("n5", data.getname("select title from [soldenex_news] where id = @id"));
        // A DateTime parameter whose text cannot be parsed throws FormatException when it is
        // added.
        Assert.Throws<FormatException>(() => data.AddParameter("@sdate", "no date", DbType.DateTime, 0, ParameterDirection.Input));
    }

    [Fact]
    public void GetnumAndGetnameGiveZeroAndEmptyForNone()
    {
        AddNews();
        // The ids 1 to 20 sum to 210. A sum over an empty table gives 0, and a row that does not
        // exist gives an empty string.
        Assert.Equal(210, data.getnum("select sum(id) from [soldenex_news]"));
        Assert.Equal(0, data.getnum("select sum(pay) from [soldenex_pay]"));
        Assert.Equal("t0", data.getname("select [newstype] from [soldenex_news] where id = 2"));
        Assert.Equal("", data.getname("select [newstype] from [soldenex_news] where id = 99"));
    }

    [Fact]
    public void MissingDatabaseGivesEmptyResults()
    {
        File.Delete(TestDb.FilePath);
        // With the file deleted, every read gives an empty or zero result, and the file is not
        // recreated.
        Assert.Equal(0, data.gettable("select * from [soldenex_news]").Rows.Count);
        Assert.Equal(0, data.getnum("select count(*) from [soldenex_news]"));
        Assert.Equal("", data.getname("select title from [soldenex_news]"));
        Assert.False(File.Exists(TestDb.FilePath));
    }
}
