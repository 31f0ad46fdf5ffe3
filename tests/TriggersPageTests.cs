/*
 * Checks the triggers page right after sign-in and across its auto-postbacks: which exchanges,
 * fund houses, plans and ratings each user is offered, how NAV mode fixes the option, and which
 * controls the buy/sell switch shows.
 */
using Xunit;

/// <summary>
/// The triggers page opening, the exchange filter and the buy/sell switch, through the running site.
/// </summary>
public class TriggersPageTests
{
    [Fact]
    public void OpeningFillsTheFiltersForTheUsersExchangesAndFixesTheOptionToGrowthForNav()
    {
        Browser objBrowser = new Browser("C002");
        // C002 may trade on exchange 1 only. The fund-house and plan lists start with "0", the All
        // entry.
        Assert.Equal(new[] { "1" }, objBrowser.Options("ddlExchange"));
        Assert.Equal(new[] { "0", "A01", "B01" }, objBrowser.Options("ddlAMC"));
        Assert.Equal(new[] { "0", "DP", "RP" }, objBrowser.Options("ddlPlan"));
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, objBrowser.Options("ddlRating"));
        Assert.Contains("<option value=\"0\">All</option>", objBrowser.Html);
        // In NAV mode Growth is preselected and the option list is disabled; in INDEX mode the
        // list stays enabled.
        Assert.Contains("<option selected=\"selected\" value=\"GR\">Growth</option>", objBrowser.Html);
        Assert.Contains("name=\"ddlOption\" disabled=\"disabled\"", objBrowser.Html);

        objBrowser = new Browser("C001", "INDEX");
        Assert.Equal(new[] { "1", "2" }, objBrowser.Options("ddlExchange"));
        Assert.Contains("name=\"ddlOption\" id=\"ddlOption\">", objBrowser.Html);
    }

    [Fact]
    public void ChangingTheExchangeShowsItsFundHousesAndPlans()
    {
        Browser objBrowser = new Browser("C001");
        // Exchange 2's lists hold only the fund houses and plans that have schemes on that
        // exchange.
        objBrowser.Post("ddlExchange=2", "__EVENTTARGET=ddlExchange");
        Assert.Equal(new[] { "0", "A01", "G01" }, objBrowser.Options("ddlAMC"));
        Assert.Equal(new[] { "0", "RP" }, objBrowser.Options("ddlPlan"));
    }

    [Fact]
    public void SwitchingToSellShowsTheRedeemButtonsAndBuyBringsThePurchaseFiltersBack()
    {
        Browser objBrowser = new Browser("C001");
        objBrowser.Post("ddlOrdType=R", "__EVENTTARGET=ddlOrdType");
        Assert.Contains("id=\"btnRedeemSearch\"", objBrowser.Html);
        Assert.DoesNotContain("id=\"pnlPur\"", objBrowser.Html);
        // A client never sees the client-id box, while an administrator sees it displayed.
        Assert.Contains("id=\"divClientId\" style=\"display:none;\"", objBrowser.Html);

        objBrowser.Post("ddlOrdType=P", "__EVENTTARGET=ddlOrdType");
        Assert.Contains("id=\"pnlPur\"", objBrowser.Html);
        Assert.DoesNotContain("id=\"btnRedeemSearch\"", objBrowser.Html);

        objBrowser = new Browser("ADMIN1", "NAV", true);
        objBrowser.Post("ddlOrdType=R", "__EVENTTARGET=ddlOrdType");
        Assert.Contains("id=\"divClientId\" style=\"display:block;\"", objBrowser.Html);
    }
}
