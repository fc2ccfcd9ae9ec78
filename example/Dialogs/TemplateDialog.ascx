<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.Configuration.TemplateDialog" %>
<%@ Register TagPrefix="wcb" TagName="CtrlTemplateFunction" Src="~/Controls/CtrlTemplateFunction.ascx" %>
<%@ Register TagPrefix="wcb" TagName="CtrlTemplateIntegration" Src="~/Controls/CtrlTemplateIntegration.ascx" %>
<%@ Register TagPrefix="wcb" TagName="CtrlExtendedSettings" Src="~/WebConfigurationBaseControls/CtrlExtendedSettings.ascx" %>
<fw:CtrlDetailHeader ID="CtrlDetailHeader" runat="server" />
<telerik:RadPanelBar ID="RadPanelBar" runat="server">
    <telerik:RadPanelItem ID="RadPanelItemFunction" runat="server" Text="Fax">
        <wcb:CtrlTemplateFunction ID="CtrlTemplateFunction" runat="server" />
    </telerik:RadPanelItem>
    <telerik:RadPanelItem ID="RadPanelItemIntegration" runat="server" Text="Integration">
        <wcb:CtrlTemplateIntegration ID="CtrlTemplateIntegration" runat="server" />
    </telerik:RadPanelItem>
    <telerik:RadPanelItem ID="RadPanelItemExtendedSettings" runat="server" Text="Extended settings">
        <asp:UpdatePanel ID="UpdatePanelFilter" runat="server">
            <ContentTemplate>
                <asp:TextBox ID="TextBoxFilter" runat="server" /> <asp:Button ID="ButtonFilter" runat="server" Text="Filter" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <wcb:CtrlExtendedSettings ID="CtrlExtendedSettings" runat="server" />
    </telerik:RadPanelItem>
</telerik:RadPanelBar>
<fw:PushButtonBar ID="PushButtonBar" runat="server">
    <fw:PushButtonBarButton ID="PushButtonBarButtonApply" runat="server" Text="Apply" />
    <fw:PushButtonBarButton ID="PushButtonBarButtonCancel" runat="server" Text="Cancel" />
</fw:PushButtonBar>
