/*
 * Tests MFManager directly. The exchange filter runs on an in-memory table, and the scheme search
 * runs against a local PostgreSQL database whose seeded schemes supply the expected codes and
 * names.
 */
using System;
using System.Data;
using System.Linq;
using FT.MutualFundBL;
using Xunit;

public class MFManagerTests
{
    [Fact]
    public void GetAllowedExchangeGivesAnAdministratorEveryExchangeAndAUserTheirOwn()
    {
        DataTable dtExchange = new DataTable();
        dtExchange.Columns.Add("nExchangeCode", typeof(int));
        dtExchange.Columns.Add("sExchangeName");
        dtExchange.Rows.Add(1, "BSE StAR MF");
        dtExchange.Rows.Add(2, "NSE MFSS");
        dtExchange.Rows.Add(3, "MCX");

        // An administrator gets all three rows even with an empty allowed list.
        Assert.Equal(3, MFManager.GetAllowedExchange(dtExchange, "", true).Rows.Count);
        // The spaces in "1, 3" are trimmed away, and the rows come back in the source table's
        // order.
        DataTable dtAllowed = MFManager.GetAllowedExchange(dtExchange, "1, 3", false);
        Assert.Equal(new object[] { 1, 3 }, new object[] { dtAllowed.Rows[0][0], dtAllowed.Rows[1][0] });
        Assert.Equal(2, dtAllowed.Rows.Count);
    }

    const string MFConString = "Host=localhost;Database=mf;Username=mf;Password=mf";

    /// <summary>
    /// Search pins exchange 1, sub-option "O", transaction type "P" and status 1. Its defaults are
    /// the values that skip each optional filter: empty codes and text, flags of 2 and a rating of
    /// 0.
    /// </summary>
    static DataTable Search(string strAMCCode = "", string strPlanCode = "", string strOptionCode = "GR", string strSearchText = "", int nNFOFlag = 2, int nTaxSavingFlag = 2, int nRating = 0)
    {
        return MFManager.GetTriggerSchemes(1, strAMCCode, strPlanCode, strOptionCode, "O", "P", strSearchText, 1, nNFOFlag, nTaxSavingFlag, "1", MFConString, "X1", "C001", "G1", nRating);
    }

    [Fact]
    public void EachSchemeFilterNarrowsTheResultAndAllEmptyOrZeroDoesNot()
    {
        // Growth schemes of exchange 1 open for purchase: the closed and the redeem-only ones are left out.
        Assert.Equal(new[] { 101, 104, 103, 105, 107, 106 }, Search().Rows.Cast<DataRow>().Select(r => (int)r["nSchemeCode"]));
        // Column returns a column's distinct values, so each assertion checks that only matching
        // rows remain, not how many there are.
        Func<DataTable, string, object[]> Column = (dt, col) => dt.Rows.Cast<DataRow>().Select(r => r[col]).Distinct().ToArray();
        Assert.Equal(new object[] { "B01" }, Column(Search(strAMCCode: "B01"), "sAMCCode"));
        Assert.Equal(new object[] { "Regular Plan" }, Column(Search(strPlanCode: "RP"), "sPlanName"));
        Assert.Equal(new object[] { 102 }, Column(Search(strOptionCode: "DV"), "nSchemeCode"));
        Assert.Equal(new object[] { 105 }, Column(Search(strSearchText: "bond"), "nSchemeCode"));
        Assert.Equal(new object[] { 104 }, Column(Search(nNFOFlag: 1), "nSchemeCode"));
        // Of the six unfiltered schemes only 104 has the flag set, so a flag of 0 leaves the other
        // five.
        Assert.Equal(5, Search(nNFOFlag: 0).Rows.Count);
        Assert.Equal(new object[] { 103 }, Column(Search(nTaxSavingFlag: 1), "nSchemeCode"));
        Assert.Equal(new object[] { 4 }, Column(Search(nRating: 4), "nRating"));
    }
}
