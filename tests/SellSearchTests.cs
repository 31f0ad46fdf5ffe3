/*
 * Drives the sell side of the triggers page for a client and, through the administrators'
 * deployment, for an administrator. It checks the holdings grid's columns, number formatting and
 * Trigger links, the client and group filters, paging and Clear. The expected rows come from the
 * seeded database.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The sell side: the holdings grid for a client and for an administrator, paging and clear,
/// through the running site (the administrators' deployment under /admin).
/// </summary>
public class SellSearchTests
{
    /// <summary>
    /// The order type must first be switched to R by an auto-postback, because only then does the
    /// page render btnRedeemSearch for the second post to click.
    /// </summary>
    static Browser SellSearch(string strUserId, string strTrigger = "NAV", bool blnAdmin = false)
    {
        Browser objBrowser = new Browser(strUserId, strTrigger, blnAdmin);
        objBrowser.Post("ddlOrdType=R", "__EVENTTARGET=ddlOrdType");
        objBrowser.Post("btnRedeemSearch=Search");
        return objBrowser;
    }

    [Fact]
    public void AClientSeesTheirHoldingsWithFormattedAmountsAndTriggerLinksForGrowthInNavMode()
    {
        Browser objBrowser = SellSearch("C001");
        List<string[]> lstRows = objBrowser.Rows("grdRedeemTrig");
        // The client-id column is hidden: 16 cells, cost value to unrealized P/L in 12 to 15.
        Assert.DoesNotContain("<th scope=\"col\">Client Id</th>", objBrowser.Html);
        Assert.Equal(16, lstRows[0].Length);
        Assert.Equal("'NAVTRI','C001','G1','101','Alpha Equity Fund','A01','R','1','1','D','F100','','',''", Browser.Trigger(lstRows[0][0]));
        // The last four cells are cost value, current value, cumulative realized and unrealized
        // P/L, shown with thousands separators and two decimals. P/L cells get class tcB when
        // positive and tcR when negative, as the -80.00 below shows.
        Assert.Equal(new[] { "<td>4,000.00</td>", "<td>5,210.00</td>", "<td class=\"tcB\">150.00</td>", "<td class=\"tcB\">1,210.00</td>" }, lstRows[0].Skip(12));
        // The second holding is a dividend option, and in NAV mode its Trigger link is empty.
        Assert.Contains(">Dividend<", lstRows[1][5]);
        Assert.Equal("<td><a class=\"lnkTxt\" href=\"#\"></a></td>", lstRows[1][0]);
        Assert.Equal("<td class=\"tcR\">-80.00</td>", lstRows[1][15]);

        lstRows = SellSearch("C001", "INDEX").Rows("grdRedeemTrig");
        // In INDEX mode the same dividend holding gets a sell link.
        Assert.StartsWith("'INDEXTRI','C001','G1','102','Alpha Equity Fund Dividend','A01','R'", Browser.Trigger(lstRows[1][0]));

        // A holding with no realized P/L recorded: its client-id cell is hidden all the same.
        Assert.Equal(16, SellSearch("C004").Rows("grdRedeemTrig").Single().Length);
    }

    [Fact]
    public void AnAdministratorSeesTheGroupsHoldingsOrAValidClientsAndIsToldOfAnUnknownClient()
    {
        Browser objBrowser = SellSearch("ADMIN1", "NAV", true);
        Assert.Contains("<th scope=\"col\">Client Id</th>", objBrowser.Html);
        // With no client id given, the administrator sees every client of the group, here C001 and
        // C002.
        Assert.Equal(new[] { "<td>C001</td>", "<td>C002</td>" }, objBrowser.Rows("grdRedeemTrig").Select(r => r[1]).Distinct().OrderBy(c => c));

        // Choosing group G2 lists only that group's client.
        objBrowser.Post("ClientIdSearchUC$ddlGroupId=G2", "btnRedeemSearch=Search");
        Assert.Equal(new[] { "<td>C003</td>" }, objBrowser.Rows("grdRedeemTrig").Select(r => r[1]));

        // With the group blank and a client id given, the client is looked up in any group, and
        // the group list is then set to the client's group, G1.
        objBrowser.Post("ClientIdSearchUC$ddlGroupId=", "ClientIdSearchUC$txtClientId=C002", "btnRedeemSearch=Search");
        Assert.Equal(new[] { "<td>C002</td>" }, objBrowser.Rows("grdRedeemTrig").Select(r => r[1]));
        Assert.Equal("G1", objBrowser.Fields()["ClientIdSearchUC$ddlGroupId"]);

        // An unknown client puts the message into lblMessage, and no grid is rendered.
        objBrowser.Post("ClientIdSearchUC$ddlGroupId=", "ClientIdSearchUC$txtClientId=NOBODY", "btnRedeemSearch=Search");
        Assert.Contains("<span id=\"lblMessage\" class=\"tcR\">The client id is not valid.</span>", objBrowser.Html);
        Assert.DoesNotContain("id=\"grdRedeemTrig\"", objBrowser.Html);
    }

    [Fact]
    public void ThePagerShowsTheNextPageOfHoldings()
    {
        Browser objBrowser = SellSearch("C001");
        Assert.Equal(5, objBrowser.Rows("grdRedeemTrig").Count);
        // The client's six holdings at 5 a page leave one for page 2.
        objBrowser.Post("__EVENTTARGET=grdRedeemTrig", "__EVENTARGUMENT=Page$2");
        Assert.Contains(">Beta Liquid Fund<", objBrowser.Rows("grdRedeemTrig").Single()[1]);
    }

    [Fact]
    public void ClearHidesTheHoldingsAndEmptiesTheClientAndGroup()
    {
        Browser objBrowser = new Browser("ADMIN1", "NAV", true);
        objBrowser.Post("ddlOrdType=R", "__EVENTTARGET=ddlOrdType");
        objBrowser.Post("ClientIdSearchUC$txtClientId=C002", "btnRedeemSearch=Search");
        Assert.Single(objBrowser.Rows("grdRedeemTrig"));

        // Clear hides the grid and empties both the client id and the group of ClientIdSearchUC.
        objBrowser.Post("btnRedeemClear=Clear");
        Assert.DoesNotContain("id=\"grdRedeemTrig\"", objBrowser.Html);
        Assert.Equal(new[] { "", "" }, new[] { objBrowser.Fields()["ClientIdSearchUC$txtClientId"], objBrowser.Fields()["ClientIdSearchUC$ddlGroupId"] });
    }
}
