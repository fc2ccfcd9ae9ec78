<%@ Control Language="C#" Inherits="CALBEREL.GUI.Web.ConfigurationBase.Controls.CtrlTemplateFunction" %>
<h1 id="H1Info" runat="server" class="info"></h1>
<p id="PInfo" runat="server"></p>
<asp:RadioButtonList ID="RadioButtonListFunction" runat="server" />
