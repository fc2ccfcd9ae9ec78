<%@ Page Language="C#" Inherits="CALBEREL.GUI.Web.Configuration.WizardConnectorUploadPage" %>
<!DOCTYPE html>
<html>
<head><title>WebConfiguration</title></head>
<body><p class="error"><asp:Literal ID="LiteralError" runat="server" /></p></body>
</html>
