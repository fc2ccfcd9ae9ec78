<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.Configuration.ConnectorDialog" %>
<fw:CtrlDetailHeader ID="CtrlDetailHeader" runat="server" SaveSymbol="false" />
<p>
    <asp:TextBox ID="TextBoxPath" runat="server" Columns="60" />
    <label><input type="checkbox" name="HiddenFieldToolbarButtonValue" value="Refresh" /> Refresh</label>
    <asp:Button ID="ButtonFileSystem" runat="server" Text="Server file system" />
    <asp:Button ID="ButtonDirectoryService" runat="server" Text="Directory service" />
</p>
<asp:Literal ID="LiteralItems" runat="server" />
