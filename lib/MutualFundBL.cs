/*
 * Supplies the mutual-fund data behind the triggers page: its grid page size, the exchanges a user
 * may trade, each exchange's fund-house, plan and option lists, the schemes to buy and the
 * holdings to sell. Queries go through DataAccess.GetDataTable or GenericResponse.FromQueries,
 * with every filter passed as a named parameter. Nothing is kept between calls; each method takes
 * its connection string and filters as arguments.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using FT.GenericBL;

namespace FT.MutualFundBL
{
    public class MFConfigManager
    {
        /// <summary>
        /// Page size of the holdings grid on the triggers page.
        /// </summary>
        public static int MF_TRIGGER_PAGESIZE
        {
            // Convert.ToInt32 gives 0 when the setting is absent, because AppSettings then returns
            // null; a non-numeric value throws FormatException.
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["MF_TRIGGER_PAGESIZE"]); }
        }
    }

    public class MFManager
    {
        /// <summary>
        /// Every exchange for an administrator, else those whose code is in the comma-separated list.
        /// </summary>
        public static DataTable GetAllowedExchange(DataTable dtExchange, string strAllowedExchange, bool blnIsAdmin)
        {
            // A null list counts as empty. Splitting "1, 3" and trimming gives "1" and "3", which
            // are matched against each code converted to a string. An empty list leaves only "",
            // which no numeric code matches.
            string[] arrAllowed = (strAllowedExchange ?? "").Split(',').Select(s => s.Trim()).ToArray();
            // Clone copies only the columns, so ImportRow can add the allowed rows in their
            // original order.
            DataTable dtAllowed = dtExchange.Clone();
            foreach (DataRow drExchange in dtExchange.Rows)
            {
                // For an administrator every row is copied, whatever the list holds.
                if (blnIsAdmin || arrAllowed.Contains(Convert.ToString(drExchange["nExchangeCode"])))
                {
                    dtAllowed.ImportRow(drExchange);
                }
            }
            return dtAllowed;
        }

        /// <summary>
        /// Tables[0] the exchange's fund houses, [1] its plans, [2] its options.
        /// </summary>
        public static GenericResponse GetMastersList(string strMFConString, string strXPlazaGroupId, int intExchangeCode)
        {
            // Joining mfschememaster lists only the houses, plans and options that have a scheme
            // on the exchange, and DISTINCT removes the repeats. A database error leaves
            // ResponseStatus false, keeping any tables that were already read.
            return GenericResponse.FromQueries(strMFConString, new string[] {
                "SELECT DISTINCT samccode, samcname FROM mfamcmaster JOIN mfschememaster USING (samccode) WHERE nexchangecode = @exchange ORDER BY samcname",
                "SELECT DISTINCT splancode, splanname FROM mfplanmaster JOIN mfschememaster USING (splancode) WHERE nexchangecode = @exchange ORDER BY splanname",
                "SELECT DISTINCT soptioncode, soptionname FROM mfoptionmaster JOIN mfschememaster USING (soptioncode) WHERE nexchangecode = @exchange ORDER BY soptionname" },
                "exchange", intExchangeCode);
        }

        /// <summary>
        /// Select method of the triggers page's scheme search (odsSchemeMaster). Empty codes and
        /// search text, a rating of 0 and a flag of 2 ('All') do not filter.
        /// </summary>
        public static DataTable GetTriggerSchemes(int intExchangeCode, string strAMCCode, string strPlanCode, string strOptionCode, string strSubOptionCode, string strTransactiontype, string strSearchText, int intSchemeStatus, int nNFOFlag, int nTaxSavingFlag, string strToken, string strMFConnection, string strXPlazaGroupId, string strUserId, string strGroupId, int nRating)
        {
            // Only the fund house and the plan skip their filter when empty, and a null value also
            // arrives as empty. Option, sub-option, transaction type and status always filter. The
            // transaction type need only occur somewhere within stxtypes. An empty search text
            // gives ILIKE '%%', which matches every non-null name.
            return DataAccess.GetDataTable(strMFConnection,
                "SELECT nschemecode, sschemename, samccode, samcname, nexchangecode, samcschemecode, soptioncode, soptionname, splanname, nrating"
                + " FROM mfschememaster JOIN mfamcmaster USING (samccode) JOIN mfplanmaster USING (splancode) JOIN mfoptionmaster USING (soptioncode)"
                + " WHERE nexchangecode = @exchange AND (@amc = '' OR samccode = @amc) AND (@plan = '' OR splancode = @plan)"
                + " AND soptioncode = @option AND ssuboptioncode = @suboption AND strpos(stxtypes, @txtype) > 0 AND nschemestatus = @status"
                + " AND (@nfo = 2 OR nnfoflag = @nfo) AND (@taxsaving = 2 OR ntaxsavingflag = @taxsaving) AND (@rating = 0 OR nrating = @rating)"
                + " AND sschemename ILIKE '%' || @search || '%' ORDER BY sschemename",
                "exchange", intExchangeCode, "amc", strAMCCode, "plan", strPlanCode, "option", strOptionCode, "suboption", strSubOptionCode,
                "txtype", strTransactiontype, "status", intSchemeStatus, "nfo", nNFOFlag, "taxsaving", nTaxSavingFlag, "rating", nRating, "search", strSearchText);
        }

        /// <summary>
        /// Tables[0] the holdings of strUserId in strGroupId; with blnGroupId those of every client
        /// in strTxGroupId, or in strGroupId where that is blank.
        /// </summary>
        public static GenericResponse GetRedeemTrigScheme(string strUserId, string strGroupId, string strTxGroupId, string strMFConString, bool blnGroupId)
        {
            // The transaction group replaces strGroupId only when all clients are wanted and it is
            // not blank; otherwise it is ignored.
            if (blnGroupId && !string.IsNullOrEmpty(strTxGroupId))
            {
                strGroupId = strTxGroupId;
            }
            // The values are computed in SQL. For example, 100 units at a NAV of 52.10 with a cost
            // of 4000 give CurrentValue 5210.00, UnrealizedPL 1210.00 and AvgCost 40.0000. The
            // inner joins drop a holding that lacks any master row, and a true @allclients skips
            // the user comparison.
            return GenericResponse.FromQueries(strMFConString, new string[] {
                "SELECT suserid AS \"UserID\", sgroupid AS \"GroupID\", sschemename AS \"Scheme_Name\", samcname AS \"AMC_Name\", splanname AS \"Plan_Name\","
                + " sfoliono AS \"FolioNo\", soptionname AS \"Option_Name\", sallocationmode AS \"AllocationMode\", to_char(dnavdate, 'DD-Mon-YYYY') AS \"NAVDate\","
                + " nnav AS \"NAV\", nunits AS \"Units\", round(ncostvalue / nunits, 4) AS \"AvgCost\", sexchangename AS \"Exchange\", ncostvalue AS \"CostValue\","
                + " round(nunits * nnav, 2) AS \"CurrentValue\", nrealizedpl AS \"CumRealized\", round(nunits * nnav - ncostvalue, 2) AS \"UnrealizedPL\","
                + " nschemecode AS \"SchemeCode\", samccode AS \"AMC_Code\", nexchangecode AS \"ExchangeCode\", samcschemecode AS \"AMCSchemeCode\", soptioncode AS \"OptionCode\""
                + " FROM mfholdings JOIN users USING (suserid) JOIN mfschememaster USING (nschemecode) JOIN mfexchangemaster USING (nexchangecode)"
                + " JOIN mfamcmaster USING (samccode) JOIN mfplanmaster USING (splancode) JOIN mfoptionmaster USING (soptioncode)"
                + " WHERE sgroupid = @group AND (@allclients OR suserid = @user) ORDER BY sschemename, suserid" },
                "group", strGroupId, "allclients", blnGroupId, "user", strUserId);
        }
    }

    public class MFCommonMethods
    {
        /// <summary>
        /// The rating filter's entries: 1 to 5 stars.
        /// </summary>
        public static DataTable GetRatings()
        {
            DataTable dtRatings = new DataTable();
            dtRatings.Columns.Add("RatingValue", typeof(int));
            dtRatings.Columns.Add("RatingText");
            for (int intRating = 1; intRating <= 5; intRating++)
            {
                dtRatings.Rows.Add(intRating, intRating + " Star");
            }
            return dtRatings;
        }

        /// <summary>
        /// A shorter form of a fund-house name for a grid cell.
        /// </summary>
        public static string ConvertToShortAMCName(string strAMCName)
        {
            // Every occurrence is replaced, so "Beta Mutual Fund" becomes "Beta MF".
            return strAMCName.Replace("Mutual Fund", "MF");
        }
    }
}
