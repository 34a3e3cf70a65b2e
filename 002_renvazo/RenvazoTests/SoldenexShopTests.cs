/*
 * Checks Soldenex's shop, order, hosting, mail and server rules against a fresh database, with the
 * session's "soldenex" value set to alice so calls without an explicit user act for her. Host
 * wraps AddWebHost with a fixed owner, password, path and pool, so each test varies only the
 * account, the limits and the server address. Admin-only steps set "myyiran" to "admin" first. The
 * tests trace counts and limits through each feature: bag totals per customer, order state,
 * handing a host to another customer, site and domain caps, mailbox size and user caps, and server
 * choice by script and load.
 */
using System.Web;
using soldenex.com;
using Xunit;

public class SoldenexShopTests
{
    private readonly Soldenex Yi = new Soldenex();
    private readonly SoldenexData data = new SoldenexData();
    private readonly HttpContext context;

    public SoldenexShopTests()
    {
        TestDb.Fresh();
        context = TestDb.NewContext();
        context.Session["soldenex"] = "alice";
    }

    private void Host(string account, int maxdomain, int maxsite, string serverip)
    {
        Assert.True(Yi.AddWebHost("alice", account, "yrPW", "D:\\web\\", 100, serverip, maxdomain, maxsite, 0, 0, "pool1", "asp", "", "2030-1-1"));
    }

    [Fact]
    public void ShopBagCountsAndTotalsTheCustomersItems()
    {
        // The new mail product is read back as id 2 at price 30.
        Assert.True(Yi.AddShop("mail", "100|5", "Mail A", "", 30, 1));
        Assert.Equal(30, Yi.GetShopPrice(2));
        Assert.True(Yi.AddShopBag("alice", Yi.GetShopName(2), "2", "mail", "30", "1", "30", "a|p|x.com|100|5"));
        Assert.True(Yi.AddShopBag("alice", "Other", "3", "mysql", "45", "1", "45", "d|p|50"));
        Assert.True(Yi.AddShopBag("bob", "Other", "3", "mysql", "45", "1", "45", "d|p|50"));
        // Only alice's rows count: 30 + 45 = 75, and bob's row is ignored. Deleting the first row
        // leaves 45.
        Assert.Equal(2, Yi.GetShopBagNum());
        Assert.Equal(75, Yi.GetShopBagPay());
        int first = data.getnum("select min(id) from [soldenex_shopbag]");
        Assert.True(Yi.DelShopBag(first.ToString(), 1));
        Assert.Equal(45, Yi.GetShopBagPay());
        // An empty id with flag 0 clears alice's whole bag and leaves bob's row. With no customer
        // in the session, the total is -1.
        Assert.True(Yi.DelShopBag("", 0));
        Assert.Equal(0, Yi.GetShopBagNum());
        Assert.Equal(1, data.getnum("select count(*) from [soldenex_shopbag] where username='bob'"));
        context.Session["soldenex"] = null;
        Assert.Equal(-1, Yi.GetShopBagPay());
    }

    [Fact]
    public void OrderIsRecordedAndChangesState()
    {
        // A new order starts with status "no" and stores 27 as shoppay. EditOrder then sets
        // message "done" and status "yes".
        Assert.True(Yi.AddOrder("O1", "alice", "mail", "Mail A", 2, 30, 1, 27, "info"));
        Assert.Equal("no", data.getname("select status from [soldenex_order] where ordernum='O1'"));
        Assert.Equal(27, data.getnum("select shoppay from [soldenex_order] where ordernum='O1'"));
        Assert.True(Yi.EditOrder("O1", "done", "yes"));
        Assert.Equal("yes|done", data.getname("select status||'|'||message from [soldenex_order] where ordernum='O1'"));
        Assert.False(Yi.DelOrder("O1")); // a customer deletes only unpaid orders
        context.Session["myyiran"] = "admin";
        Assert.True(Yi.DelOrder("O1"));
    }

    [Fact]
    public void HandOverIsRefusedToAnUnknownCustomer()
    {
        Assert.True(Yi.RegAccount("bob", "pw", "b@example.com", "q", "a", "p", "1", "2", "addr"));
        Host("site1", 1, 1, "10.0.0.1");
        string inform = null;
        // Handing the host to a name with no account fails and fills inform. Once bob holds the
        // host, the same handover from alice is refused.
        Assert.False(Yi.HostPush("site1", "alice", "nobody", ref inform));
        Assert.NotEqual("", inform);
        Assert.True(Yi.HostPush("site1", "alice", "bob", ref inform));
        Assert.Equal(1, Yi.GetUserHost("bob"));
        Assert.False(Yi.HostPush("site1", "alice", "bob", ref inform));
    }

    [Fact]
    public void HostKeepsItsSiteAndDomainLimits()
    {
        // A login with the right password puts the owner and the account into the session. With
        // maxsite 1, the check still passes after one added site and fails after the second;
        // SetMaxSite with -1 lifts the cap.
        Host("site1", 2, 1, "10.0.0.1");
        Assert.False(Yi.ChkHostLogin("site1", "yrBAD", "host"));
        Assert.True(Yi.ChkHostLogin("site1", "yrPW", "host"));
        Assert.Equal("alice", context.Session["yiranuser"]);
        Assert.Equal("site1", context.Session["yiranacc"]);
        Assert.True(Yi.AddWebSite("alice", "site1", "a.com", 7));
        Assert.True(Yi.ChkMaxsite("alice", "site1"));
        Assert.True(Yi.AddWebSite("alice", "site1", "a.com/sub", 8));
        Assert.False(Yi.ChkMaxsite("alice", "site1"));
        Assert.True(Yi.SetMaxSite("alice", "site1", -1));
        Assert.True(Yi.ChkMaxsite("alice", "site1"));
        // Maxdomain 2 accepts 2 and refuses 3. A user who does not own the host is refused.
        Assert.True(Yi.ChkMaxdomain("alice", "site1", 2));
        Assert.False(Yi.ChkMaxdomain("alice", "site1", 3));
        Assert.False(Yi.ChkMaxdomain("bob", "site1", 1));
    }

    [Fact]
    public void MailboxesKeepTheCountAndSizeLimits()
    {
        Assert.True(Yi.AddMail("alice", "mail1", "pw", "10.0.0.1", "x.com", 100, 2, "", "2030-1-1"));
        Assert.True(Yi.ChkMail("alice", "mail1"));
        // With size 100, the values 0 and 101 are refused and 100 is accepted. With a limit of 2
        // users, the count check fails once u1 and u2 exist.
        Assert.False(Yi.IsMailSize("mail1", 0));
        Assert.True(Yi.IsMailSize("mail1", 100));
        Assert.False(Yi.IsMailSize("mail1", 101));
        Assert.True(Yi.IsMailNum("mail1"));
        Assert.True(Yi.AddMailUser("alice", "mail1", "u1", "p", "50"));
        Assert.False(Yi.IsNewMailUser("alice", "mail1", "u1"));
        Assert.True(Yi.AddMailUser("alice", "mail1", "u2", "p", "50"));
        Assert.False(Yi.IsMailNum("mail1"));
    }

    [Fact]
    public void ServerIsPickedByScriptAndLoad()
    {
        string ids = null;
        // s3 reuses s2's address and is refused. Product 2 needs php, which only s1 offers, so s1
        // is chosen. After a host is placed on s1, the asp product 3 goes to s2, the less loaded
        // server. A script that no server offers gives 0.
        Assert.True(Yi.AddServer("s1", "10.0.0.1", 1000, "D:\\web\\", "p", "", "80", 0, "asp,php", ref ids));
        Assert.True(Yi.AddServer("s2", "10.0.0.2", 1000, "D:\\web\\", "p", "", "80", 0, "asp", ref ids));
        Assert.False(Yi.AddServer("s3", "10.0.0.2", 1000, "D:\\web\\", "p", "", "80", 0, "asp", ref ids));
        Assert.True(Yi.AddShop("host", "php|100|1|1|0|0|0|0|0|0", "PHP", "", 100, 1));
        Assert.True(Yi.AddShop("host", "asp|100|1|1|0|0|0|0|0|0", "ASP", "", 80, 1));
        Assert.Equal(1, Yi.GetRanServerId(Yi.GetHost(2)));
        Host("site1", 1, 1, "10.0.0.1");
        Assert.Equal(2, Yi.GetRanServerId(Yi.GetHost(3)));
        Assert.Equal(0, Yi.GetRanServerId("jsp"));
    }
}
