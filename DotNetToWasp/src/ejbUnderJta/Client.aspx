<%@ Page Language="C#" AutoEventWireup="false" Inherits="EjbUnderJta.Client" %>
<html>
<head><title>Bank accounts under a distributed transaction</title></head>
<body>
<form id="Client" method="post" runat="server">
	<p>
		<asp:Label id="lblWaspRootUrl" runat="server" Text="Application server root URL:" />
		<asp:TextBox id="txtWaspRootUrl" runat="server" Columns="50" />
		<asp:Button id="cmdReset" runat="server" Text="Reset" />
	</p>
	<table>
		<tr><td><asp:Label id="lblAccountOwner" runat="server" Text="Account owner" /></td>
			<td><asp:Label id="lblBalance" runat="server" Text="Balance" /></td></tr>
		<tr><td><asp:Label id="lblVittoCorleone" runat="server" Text="Vitto Corleone" /></td>
			<td><asp:TextBox id="txtCorleoneBalance" runat="server" ReadOnly="true" /></td></tr>
		<tr><td><asp:Label id="lblPhillipTattaglia" runat="server" Text="Phillip Tattaglia" /></td>
			<td><asp:TextBox id="txtTattagliaBalance" runat="server" ReadOnly="true" /></td></tr>
	</table>
	<table>
		<tr><td><asp:Label id="lblListOfDebtsWork" runat="server" Text="Tattaglia's work debts to Corleone" /></td>
			<td><asp:Label id="lblAmount1" runat="server" Text="Amount" /></td></tr>
		<tr><td>
			<asp:Label id="lblJudgeBribe" runat="server" Text="The judge's bribe" /><br />
			<asp:Label id="lblCopsbribe" runat="server" Text="The cops' bribe" /><br />
			<asp:Label id="lblEliminationOfInvestigator" runat="server" Text="Elimination of the investigator" />
		</td><td>
			<asp:Panel id="paDebtsWork" runat="server">
				<asp:TextBox id="txtWorkAmount1" runat="server" Text="3000" /><br />
				<asp:TextBox id="txtWorkAmount2" runat="server" Text="1500" /><br />
				<asp:TextBox id="txtWorkAmount3" runat="server" Text="5000" />
			</asp:Panel>
		</td></tr>
	</table>
	<asp:Button id="cmdPayWorkDebts" runat="server" Text="Pay work debts" />
	<table>
		<tr><td><asp:Label id="lblListOfDebtsOther" runat="server" Text="Tattaglia's other debts to Corleone" /></td>
			<td><asp:Label id="lblAmount2" runat="server" Text="Amount" /></td></tr>
		<tr><td>
			<asp:Label id="lblSonCoffin" runat="server" Text="The son's coffin" /><br />
			<asp:Label id="lblSweetheardExpense" runat="server" Text="The sweetheart's expenses" /><br />
			<asp:Label id="lblNewMuscleCar" runat="server" Text="A new muscle car" />
		</td><td>
			<asp:Panel id="paDebtsOther" runat="server">
				<asp:TextBox id="txtOtherAmount1" runat="server" Text="2000" /><br />
				<asp:TextBox id="txtOtherAmount2" runat="server" Text="1000" /><br />
				<asp:TextBox id="txtOtherAmount3" runat="server" Text="4000" />
			</asp:Panel>
		</td></tr>
	</table>
	<asp:Button id="cmdPayOtherDebts" runat="server" Text="Pay other debts" />
	<asp:Button id="cmdClean" runat="server" Text="Clean" />
	<pre><asp:Label id="lblException" runat="server" ForeColor="Red" /></pre>
</form>
</body>
</html>
