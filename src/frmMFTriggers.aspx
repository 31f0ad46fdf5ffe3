<%@ Page Language="C#" AutoEventWireup="true" CodeFile="frmMFTriggers.aspx.cs" Inherits="MF_frmMFTriggers" %>
<%@ Register TagPrefix="uc" TagName="ClientIdSearch" Src="~/Controls/ClientIdSearch.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>MF Triggers</title>
    <link href="css/Triggers.css" rel="stylesheet" />
    <script src="stubs/OrderEntry.js"></script>
</head>
<body>
<form id="frmTrigger" runat="server">
    <asp:HiddenField ID="hdnTitle" runat="server" />
    <asp:HiddenField ID="hidTokenNo" runat="server" />
    <asp:Label ID="lblMessage" runat="server" CssClass="tcR" EnableViewState="false" />
    <div id="div1" runat="server">
        Order type
        <asp:DropDownList ID="ddlOrdType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrdType_SelectedIndexChanged">
            <asp:ListItem Value="P" Text="Buy" />
            <asp:ListItem Value="R" Text="Sell" />
        </asp:DropDownList>
        <div id="divClientId" runat="server">Client Id / <%= strGroupIdText %> <uc:ClientIdSearch ID="ClientIdSearchUC" runat="server" /></div>
        <table><tr id="trRedeemBtn" runat="server"><td>
            <asp:Button ID="btnRedeemSearch" runat="server" Text="Search" OnClick="btnRedeemSearch_Click" />
            <asp:Button ID="btnRedeemClear" runat="server" Text="Clear" OnClick="btnRedeemClear_Click" />
        </td></tr></table>
    </div>
    <asp:Panel ID="pnlPur" runat="server">
        Exchange <asp:DropDownList ID="ddlExchange" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExchange_SelectedIndexChanged" />
        Fund house <asp:DropDownList ID="ddlAMC" runat="server" />
        Plan <asp:DropDownList ID="ddlPlan" runat="server" />
        Option <asp:DropDownList ID="ddlOption" runat="server" />
        Rating <asp:DropDownList ID="ddlRating" runat="server" />
        Scheme <asp:TextBox ID="txtScheme" runat="server" /><br />
        NFO
        <asp:RadioButtonList ID="rdlstNFO" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /><asp:ListItem Value="2" Text="All" Selected="True" />
        </asp:RadioButtonList>
        Tax saving
        <asp:RadioButtonList ID="rdlstTaxSaving" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /><asp:ListItem Value="2" Text="All" Selected="True" />
        </asp:RadioButtonList>
        Page size
        <asp:DropDownList ID="ddlPageSize" runat="server">
            <asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
    </asp:Panel>
    <div id="divGrdPur" runat="server">
        <asp:GridView ID="grdPurTrig" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="grdPurTrig_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="Trigger" />
                <asp:BoundField DataField="sAMCSchemeCode" HeaderText="SchemeCode" />
                <asp:BoundField DataField="sSchemeName" HeaderText="SchemeName" />
                <asp:BoundField DataField="sPlanName" HeaderText="Plan" />
                <asp:BoundField DataField="sAMCName" HeaderText="AMC" />
                <asp:BoundField DataField="sOptionName" HeaderText="Option" />
                <asp:BoundField DataField="nRating" HeaderText="Rating" />
            </Columns>
        </asp:GridView>
        <asp:ObjectDataSource ID="odsSchemeMaster" runat="server" TypeName="FT.MutualFundBL.MFManager" SelectMethod="GetTriggerSchemes" OnSelecting="odsSchemeMaster_Selecting" />
    </div>
    <div id="divGrdRedeem" runat="server">
        <asp:GridView ID="grdRedeemTrig" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="grdRedeemTrig_PageIndexChanging"
            OnRowDataBound="grdRedeemTrig_RowDataBound" OnRowCreated="grdRedeemTrig_RowCreated">
            <Columns>
                <asp:TemplateField HeaderText="Trigger" />
                <asp:BoundField DataField="UserID" HeaderText="ClientId" />
                <asp:BoundField DataField="Scheme_Name" HeaderText="SchemeName" />
                <asp:BoundField DataField="AMC_Name" HeaderText="AMC" />
                <asp:BoundField DataField="Plan_Name" HeaderText="Plan" />
                <asp:BoundField DataField="FolioNo" HeaderText="FolioNo" />
                <asp:BoundField DataField="Option_Name" HeaderText="Option" />
                <asp:BoundField DataField="AllocationMode" HeaderText="AllocationMode" />
                <asp:BoundField DataField="NAVDate" HeaderText="NAVDate" />
                <asp:BoundField DataField="NAV" HeaderText="NAV" />
                <asp:BoundField DataField="Units" HeaderText="Units" />
                <asp:BoundField DataField="AvgCost" HeaderText="AvgCost" />
                <asp:BoundField DataField="Exchange" HeaderText="Exchange" />
                <asp:BoundField DataField="CostValue" HeaderText="CostValue" />
                <asp:BoundField DataField="CurrentValue" HeaderText="CurrentValue" />
                <asp:BoundField DataField="CumRealized" HeaderText="CumRealized" />
                <asp:BoundField DataField="UnrealizedPL" HeaderText="UnrealizedPL" />
            </Columns>
        </asp:GridView>
    </div>
</form>
</body>
</html>
