<%@ Control Language="C#" CodeFile="ClientIdSearch.ascx.cs" Inherits="FTWebControl.ClientIdSearch" %>
<asp:TextBox ID="txtClientId" runat="server" />
<asp:DropDownList ID="ddlGroupId" runat="server" />
