<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.ConfigurationBase.Controls.CtrlExtendedSettings" %>
<asp:UpdatePanel ID="UpdatePanel" runat="server">
    <ContentTemplate>
        <fw:CtrlDataGridMultiselect ID="CtrlDataGridMultiselect" runat="server" />
        <asp:LinkButton ID="LinkButtonAdd" runat="server" />
        <asp:LinkButton ID="LinkButtonModify" runat="server" />
        <asp:LinkButton ID="LinkButtonRemove" runat="server" />
    </ContentTemplate>
    <Triggers>
        <asp:PostBackTrigger ControlID="LinkButtonAdd" />
        <asp:PostBackTrigger ControlID="LinkButtonModify" />
    </Triggers>
</asp:UpdatePanel>
