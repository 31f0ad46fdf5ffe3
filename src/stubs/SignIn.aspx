<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="FT.GenericBL" %>
<%-- Stand-in for the trading site's sign-in service: signs in a user of the users table without a
     password, keeps the user in the session and goes on to the triggers page. --%>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        DataTable dtUser = DataAccess.GetDataTable(GenericConfigManager.MFConString, "SELECT * FROM users WHERE suserid = @user", "user", Request.QueryString["UserId"]);
        if (dtUser.Rows.Count == 0)
        {
            return;
        }
        DataRow drUser = dtUser.Rows[0];
        SessionManager.GetLoggedinUser = new LoggedinUser
        {
            UserId = (string)drUser["suserid"],
            GroupId = (string)drUser["sgroupid"],
            XPlazaGroupId = (string)drUser["sxplazagroupid"],
            UserMFExchangeId = (string)drUser["smfexchangeids"],
            UserInfo = new UserInfo { MFConString = GenericConfigManager.MFConString }
        };
        Response.Redirect("~/frmMFTriggers.aspx?TriggerVal=" + Server.UrlEncode(Request.QueryString["TriggerVal"]));
    }
</script>
<!DOCTYPE html>
<html><body>
<form method="get">
    User <input name="UserId" value="C001" />
    Trigger <select name="TriggerVal"><option>NAV</option><option>INDEX</option></select>
    <input type="submit" value="Sign in" />
</form>
</body></html>
