<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.ConfigurationBase.Controls.CtrlExtendedSetting" %>
<fw:CtrlDetailHeader ID="CtrlDetailHeader" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server">
    <ContentTemplate>
        <p>
            <asp:Label ID="LabelName" runat="server" AssociatedControlID="RadComboBoxName" />
            <telerik:RadComboBox ID="RadComboBoxName" runat="server" />
            <asp:LinkButton ID="LinkButtonSetDefault" runat="server" />
        </p>
        <p>
            <asp:Label ID="LabelValue" runat="server" AssociatedControlID="TextBoxValue" />
            <asp:TextBox ID="TextBoxValue" runat="server" TextMode="MultiLine" />
            <asp:Label ID="LabelValueHint" runat="server" />
        </p>
        <asp:Label ID="LabelSamples" runat="server" />
        <div id="DivSamples" runat="server" class="samples"></div>
    </ContentTemplate>
</asp:UpdatePanel>
<fw:PushButtonBar ID="PushButtonBar" runat="server">
    <fw:PushButtonBarButton ID="PushButtonBarButtonApply" runat="server" />
    <fw:PushButtonBarButton ID="PushButtonBarButtonCancel" runat="server" />
</fw:PushButtonBar>
