using System;
using System.Data;
using System.Web.UI;
using FT.GenericBL;

namespace FTWebControl
{
    /// <summary>
    /// The client-id box: a client id and the group it is in, checked against the users table.
    /// </summary>
    public partial class ClientIdSearch : UserControl
    {
        public string ClientId
        {
            get { return txtClientId.Text; }
            set { txtClientId.Text = value; }
        }

        public string GroupId
        {
            get { return ddlGroupId.SelectedValue; }
            set { ddlGroupId.SelectedValue = value; }
        }

        /// <summary>
        /// Fills the group list: a blank first entry, then the groups in the database.
        /// </summary>
        public void BindGroupId()
        {
            ddlGroupId.DataSource = DataAccess.GetDataTable(SessionManager.GetLoggedinUser.UserInfo.MFConString, "SELECT DISTINCT sgroupid FROM users ORDER BY sgroupid");
            ddlGroupId.DataTextField = "sgroupid";
            ddlGroupId.DataBind();
            ddlGroupId.Items.Insert(0, "");
        }

        /// <summary>
        /// True when the users table holds the client in the group (in any group where it is
        /// blank, and then GroupId becomes the client's group).
        /// </summary>
        public bool ValidateClientId(string strClientId, string strGroupId)
        {
            DataTable dtUser = DataAccess.GetDataTable(SessionManager.GetLoggedinUser.UserInfo.MFConString,
                "SELECT sgroupid FROM users WHERE suserid = @user AND (@group = '' OR sgroupid = @group)", "user", strClientId, "group", strGroupId);
            if (dtUser.Rows.Count == 0)
            {
                return false;
            }
            GroupId = Convert.ToString(dtUser.Rows[0]["sgroupid"]);
            return true;
        }
    }
}
