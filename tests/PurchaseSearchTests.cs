/*
 * Drives the buy side of the triggers page through a Browser, checking the grid's cells, the
 * arguments of each Trigger link, paging and the Clear button.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The buy side: scheme search, its Trigger links, paging and clear, through the running site.
/// </summary>
public class PurchaseSearchTests
{
    [Fact]
    public void SearchListsTheMatchingSchemesWithNavTriggerLinks()
    {
        Browser objBrowser = new Browser("C001");
        objBrowser.Post("ddlAMC=B01", "btnSearch=Search");
        List<string[]> lstRows = objBrowser.Rows("grdPurTrig");
        // Substring(4, Length - 9) strips the four-character <td> and the five-character </td>.
        // The apostrophe stays HTML-encoded in the cell.
        Assert.Equal(new[] { "Beta Bond Fund", "Beta Children&#39;s Fund", "Beta Liquid Fund" }, lstRows.Select(r => r[2].Substring(4, r[2].Length - 9)));
        // In the Trigger link's arguments the same apostrophe becomes a backtick, and 'P' marks a
        // purchase.
        Assert.Equal("'NAVTRI','C001','G1','107','Beta Children`s Fund','B01','P','1','1','','','','',''", Browser.Trigger(lstRows[1][0]));
        // The cell shows the shortened fund-house name and keeps the full one in its title.
        Assert.Equal("<td title=\"Beta Mutual Fund\">Beta MF</td>", lstRows[0][4]);
        Assert.Contains("<th scope=\"col\">Fund House</th>", objBrowser.Html);
    }

    [Fact]
    public void IndexSearchGivesIndexTriggerLinksAndASearchThatMatchesNothingNoRows()
    {
        Browser objBrowser = new Browser("C001", "INDEX");
        objBrowser.Post("ddlOption=DV", "btnSearch=Search");
        // In INDEX mode the option list is enabled, so the dividend option can be chosen, and the
        // link starts with 'INDEXTRI'.
        Assert.Equal("'INDEXTRI','C001','G1','102','Alpha Equity Fund Dividend','A01','P','1','1','','','','',''", Browser.Trigger(objBrowser.Rows("grdPurTrig").Single()[0]));

        objBrowser.Post("txtScheme=no such scheme", "btnSearch=Search");
        Assert.Empty(objBrowser.Rows("grdPurTrig"));
    }

    [Fact]
    public void ThePagerShowsTheNextPageOfSchemes()
    {
        Browser objBrowser = new Browser("C001");
        objBrowser.Post("btnSearch=Search");
        Assert.Equal(5, objBrowser.Rows("grdPurTrig").Count);
        // Six schemes at a page size of 5 leave one for page 2, the last by name.
        objBrowser.Post("__EVENTTARGET=grdPurTrig", "__EVENTARGUMENT=Page$2");
        Assert.Contains(">Beta Liquid Fund<", objBrowser.Rows("grdPurTrig").Single()[2]);
    }

    [Fact]
    public void ClearPutsTheFiltersBackAndHidesTheGrid()
    {
        Browser objBrowser = new Browser("C001");
        objBrowser.Post("ddlExchange=2", "__EVENTTARGET=ddlExchange");
        objBrowser.Post("ddlAMC=G01", "ddlRating=3", "rdlstTaxSaving=0", "ddlPageSize=10", "txtScheme=Value", "btnSearch=Search");
        Assert.Single(objBrowser.Rows("grdPurTrig"));

        objBrowser.Post("btnClear=Clear");
        Dictionary<string, string> dicFields = objBrowser.Fields();
        // Clear restores exchange 1, "All" for fund house and rating, 2 ("All") for tax saving, a
        // page size of 5 and an empty search text.
        Assert.Equal(new[] { "1", "0", "0", "2", "5", "" }, new[] { "ddlExchange", "ddlAMC", "ddlRating", "rdlstTaxSaving", "ddlPageSize", "txtScheme" }.Select(f => dicFields[f]));
        Assert.Equal(new[] { "0", "A01", "B01" }, objBrowser.Options("ddlAMC"));
        Assert.DoesNotContain("id=\"grdPurTrig\"", objBrowser.Html);
    }
}
