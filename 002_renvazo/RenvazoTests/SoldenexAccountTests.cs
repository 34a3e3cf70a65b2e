/*
 * Checks Soldenex's account rules against a fresh database and a test HttpContext whose session
 * values decide who is acting. Setting "myyiran" to "admin" unlocks admin-only calls, and
 * "soldenex" names the logged-in customer. The tests cover registration, login, locking, balance
 * changes, payment crediting, admin accounts and level-based reseller prices.
 */
using System.Web;
using soldenex.com;
using Xunit;

public class SoldenexAccountTests
{
    private readonly Soldenex Yi = new Soldenex();
    private readonly HttpContext context;

    public SoldenexAccountTests()
    {
        TestDb.Fresh();
        context = TestDb.NewContext();
    }

    private void Register(string username, string password)
    {
        Assert.True(Yi.RegAccount(username, password, username + "@example.com", "q", "a", "p", "1", "2", "addr"));
    }

    [Fact]
    public void RegisteredUserLogsInUnlessPasswordWrongOrLocked()
    {
        Register("alice", "pw1");
        // A second registration of the same name is refused. Locking only works once the session
        // holds the admin marker, and after that the right password no longer logs in.
        Assert.False(Yi.RegAccount("alice", "pw2", "", "", "", "", "", "", ""));
        Assert.True(Yi.ChkAccountLogin("alice", "pw1"));
        Assert.False(Yi.ChkAccountLogin("alice", "pw2"));
        Assert.False(Yi.SetAccountLock("alice", "yes"));
        context.Session["myyiran"] = "admin";
        Assert.True(Yi.SetAccountLock("alice", "yes"));
        Assert.False(Yi.ChkAccountLogin("alice", "pw1"));
    }

    [Fact]
    public void BalanceChangesAndPaymentIsCreditedOnce()
    {
        Register("bob", "pw");
        // Balance trace: 0 + 50 - 20 = 30. AddPay leaves it at 30 until ChkPay confirms order P1
        // with its exact amount. 99 is refused and a repeat of the confirmed order is refused, so
        // 100 is credited once, giving 130.
        Assert.True(Yi.EditUserPay("bob", 50));
        Assert.True(Yi.EditUserPay("bob", -20));
        Assert.Equal(30, Yi.GetUserPay("bob"));
        Assert.True(Yi.AddPay("bob", 5, 100, "P1", ""));
        Assert.Equal(30, Yi.GetUserPay("bob"));
        Assert.False(Yi.ChkPay("bob", 99, "P1", "T1"));
        Assert.True(Yi.ChkPay("bob", 100, "P1", "T1"));
        Assert.False(Yi.ChkPay("bob", 100, "P1", "T1"));
        Assert.Equal(130, Yi.GetUserPay("bob"));
    }

    [Fact]
    public void AdminLogsInAndOnlyAnAdminAddsAdmins()
    {
        Assert.True(Yi.ChkAdminLogin("admin", "admin888"));
        Assert.False(Yi.ChkAdminLogin("admin", "admin889"));
        // Adding an admin fails until the session carries the admin marker; the new admin can then
        // log in.
        Assert.False(Yi.ADDAdminUser("root", "rootpw"));
        context.Session["myyiran"] = "admin";
        Assert.True(Yi.ADDAdminUser("root", "rootpw"));
        Assert.True(Yi.ChkAdminLogin("root", "rootpw"));
    }

    [Fact]
    public void ResellerPriceFollowsLevel()
    {
        Register("carol", "pw");
        context.Session["soldenex"] = "carol";
        // A new account gets 100. After the prices are set to 95, 85 and 70, the "vipsales" level
        // gets the second value, 85, and an unknown user gets -1.
        Assert.Equal(100, Yi.GetResellerPrice());
        context.Session["myyiran"] = "admin";
        Assert.True(Yi.SetResellerPrice("95", "85", "70"));
        Assert.True(Yi.EditAccountLevel("carol", "vipsales"));
        Assert.Equal(85, Yi.GetResellerPrice());
        Assert.Equal(85, Yi.GetResellerPrice("carol"));
        Assert.Equal(-1, Yi.GetResellerPrice("nobody"));
    }
}
