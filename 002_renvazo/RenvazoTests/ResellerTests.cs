using System.Web;
using soldenex.com;
using Xunit;

// The upstream's checks of a reseller API call (Soldenex.ChkReseller, ResellerAPI.ChkReseller*).
public class ResellerTests
{
    private readonly Soldenex yi = new Soldenex();
    private string message;

    // agent: a reseller whose API is on for 127.0.0.1 with code "code1"; member: not a reseller.
    public ResellerTests()
    {
        TestDb.Fresh();
        TestDb.NewContext().Session["myyiran"] = "admin";
        string err = null;
        Assert.True(yi.AddAccount("agent", "pass1", "sales", ref err));
        Assert.True(yi.AddAccount("member", "pass1", "price", ref err));
        Api("agent", "yes");
    }

    private void Api(string user, string api)
    {
        HttpContext.Current.Session["soldenex"] = user;
        Assert.True(yi.SetUserApi("127.0.0.1", "code1", api));
    }

    private bool Chk(string user, string ip, string code)
    {
        return yi.ChkReseller(user, ip, ResellerAPI.Sign(user, "binding", code), "binding", ref message);
    }

    [Fact]
    public void RightAddressAndCodeAreAccepted()
    {
        Assert.True(Chk("agent", "127.0.0.1", "code1"));
        Assert.Equal("", message);
    }

    [Fact]
    public void WrongCodeIsRefused()
    {
        Assert.False(Chk("agent", "127.0.0.1", "code2"));
        Assert.Equal("API验证码不正确", message);
    }

    [Fact]
    public void WrongAddressIsRefused()
    {
        Assert.False(Chk("agent", "127.0.0.2", "code1"));
        Assert.Contains("127.0.0.2", message);
    }

    [Fact]
    public void ApiOffOrNoResellerIsRefused()
    {
        Api("member", "yes");
        Assert.False(Chk("member", "127.0.0.1", "code1"));
        Assert.Equal("该用户不是代理用户", message);
        Api("agent", "no");
        Assert.False(Chk("agent", "127.0.0.1", "code1"));
        Assert.Equal("代理API未开启", message);
        Assert.False(Chk("nobody", "127.0.0.1", "code1"));
        Assert.Equal("代理用户不存在", message);
    }

    [Fact]
    public void AccountAndSiteMustBelongToTheReseller()
    {
        ResellerAPI api = new ResellerAPI();
        Assert.True(yi.AddWebHost("agent", "web1", "p", "/w", 100, "127.0.0.1", 1, 1, 1, 1, "pool1", "host", "o1", "2030-01-01 00:00:00"));
        Assert.True(yi.AddWebSite("agent", "web1", "a.test", 7));
        Assert.True(api.ChkResellerAccount("agent", "web1"));
        Assert.True(api.ChkResellerSiteID("agent", "web1", 7));
        Assert.False(api.ChkResellerAccount("member", "web1"));
        Assert.False(api.ChkResellerSiteID("agent", "web1", 8));
    }
}
