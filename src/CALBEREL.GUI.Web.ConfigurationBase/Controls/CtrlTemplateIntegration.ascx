<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.ConfigurationBase.Controls.CtrlTemplateIntegration" %>
<asp:UpdatePanel ID="UpdatePanelIntegration" runat="server">
    <ContentTemplate>
        <p><asp:RadioButton ID="RadioButtonIntegrationCommander" runat="server" GroupName="Integration" AutoPostBack="true" /></p>
        <p id="PIntegrationGroupware" runat="server">
            <asp:RadioButton ID="RadioButtonIntegrationGroupware" runat="server" GroupName="Integration" AutoPostBack="true" />
            <asp:RadioButton ID="RadioButtonIntegrationCommanderGroupware" runat="server" GroupName="Integration" AutoPostBack="true" />
        </p>
        <p id="PIntegration" runat="server" class="info"><asp:Literal ID="LiteralIntegration" runat="server" /></p>
    </ContentTemplate>
</asp:UpdatePanel>
