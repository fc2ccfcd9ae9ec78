<%@ Page Language="C#" Inherits="CALBEREL.GUI.Web.Configuration.DefaultPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>WebConfiguration</title>
</head>
<body>
    <form id="Form" runat="server">
        <asp:ScriptManager ID="ScriptManager" runat="server" />
        <asp:BulletedList ID="ListNodes" runat="server" DisplayMode="LinkButton" CssClass="nodes" />
        <p id="PFax" runat="server" class="fax"></p>
        <p>
            <asp:HyperLink ID="LinkDocumentation" runat="server" Text="Documentation" />
            <asp:Label ID="LabelAppointmentStatuses" runat="server" CssClass="statuses" />
        </p>
        <fw:DetailView ID="DetailView" runat="server" />
    </form>
</body>
</html>
