<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="csUserInfoSnippet.WebForm1" %>
<html>
	<body>
		<form runat="server">
			<asp:Button id="butRemoveCookie" runat="server" Text="Remove Cookie"></asp:Button>
		</form>
	</body>
</html>
