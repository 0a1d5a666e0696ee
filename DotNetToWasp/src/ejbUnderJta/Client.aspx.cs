using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using ejbUnderJta.jndi;
using ejbUnderJta.jta;
using TxId = ejbUnderJta.jta.TxId;
using DotNetToWasp.Utils;

namespace EjbUnderJta
{
	/// <summary>
	/// Summary description for Client.
	/// </summary>
	public class Client : System.Web.UI.Page
	{
		
		private const string WASP_ROOT_URL = "http://localhost:9090/wasp";
		
		private const string JTA_END_POINT_URL = "/internal/jta-dl/";
		// We are accessing the "demo" application on the WASP server.
		private const string EJB_HOME_LOCATION = "/demo/ejbWebservice/AccountBean";
		
		protected System.Web.UI.WebControls.TextBox txtWaspRootUrl;
		protected System.Web.UI.WebControls.Label lblWaspRootUrl;
		protected System.Web.UI.WebControls.Label lblAccountOwner;
		protected System.Web.UI.WebControls.Label lblBalance;
		protected System.Web.UI.WebControls.Label lblVittoCorleone;
		protected System.Web.UI.WebControls.Label lblPhillipTattaglia;
		protected System.Web.UI.WebControls.Label lblListOfDebtsWork;
		protected System.Web.UI.WebControls.Label lblJudgeBribe;
		protected System.Web.UI.WebControls.Label lblAmount1;
		protected System.Web.UI.WebControls.Label lblCopsbribe;
		protected System.Web.UI.WebControls.Label lblEliminationOfInvestigator;
		protected System.Web.UI.WebControls.Label lblListOfDebtsOther;
		protected System.Web.UI.WebControls.Label lblSonCoffin;
		protected System.Web.UI.WebControls.Label lblSweetheardExpense;
		protected System.Web.UI.WebControls.Label lblNewMuscleCar;
		protected System.Web.UI.WebControls.TextBox txtCorleoneBalance;
		protected System.Web.UI.WebControls.TextBox txtTattagliaBalance;
		protected System.Web.UI.WebControls.Panel paDebtsWork;
		protected System.Web.UI.WebControls.TextBox txtWorkAmount1;
		protected System.Web.UI.WebControls.TextBox txtOtherAmount3;
		protected System.Web.UI.WebControls.TextBox txtOtherAmount2;
		protected System.Web.UI.WebControls.TextBox txtOtherAmount1;
		protected System.Web.UI.WebControls.Panel paDebtsOther;
		protected System.Web.UI.WebControls.Button cmdReset;
		protected System.Web.UI.WebControls.Button cmdPayWorkDebts;
		protected System.Web.UI.WebControls.Button cmdPayOtherDebts;
		protected System.Web.UI.WebControls.Label lblAmount2;
		protected System.Web.UI.WebControls.TextBox txtWorkAmount2;
		protected System.Web.UI.WebControls.TextBox txtWorkAmount3;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.Button cmdClean;
		
		private string jtaEndPointUrl;
		private string ejbHomeLocation;
		
		/// <summary>
		/// Transaction identifier.
		/// </summary>
		private string transactionId;
		
		/// <summary>
		/// Counter is here for transaction control. Every stared transaction imcriments it and every finihed transaction decriments it.
		/// If transactionCounter == 0 there is no pending transaction, otherwise there is some pending transaction and 
		/// we need to roll back the transaction.
		/// </summary>
		private int transactionCounter;
		
		
		private EJBInstanceProxy corleoneAccount;
		private EJBInstanceProxy tattagliaAccount;
		
		private jndiAccountBean accountBeanService;
		
		/// <summary>
		/// The JTA Web Service that support transaction - <see href="http://java.sun.com/javaee/5/docs/api/javax/transaction/UserTransaction.html">Java class which is WS counterpart</see> supports only three operation.
		/// </summary>
		private JTAService jtaService;

		public enum TransAction
		{
			begin,
			commit,
			rollback
		}
		
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdReset.Click += new EventHandler(this.cmdReset_Click);
			this.cmdPayWorkDebts.Click += new EventHandler(this.cmdPayWorkDebts_Click);
			this.cmdPayOtherDebts.Click += new EventHandler(this.cmdPayOtherDebts_Click);
			this.cmdClean.Click += new EventHandler(this.cmdClean_Click);
			this.Load += new EventHandler(this.Page_Load);

		}
		
		/// <summary>
		/// Handler for reset button. It removes the existing account instances, creates them again and restarts
		/// the cash on the client accounts.
		/// </summary>
		/// <param name="sender">Object that invokes the method.</param>
		/// <param name="e">Click event arguments.</param>
		private void cmdReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				// First set all the labels to the null strings
				lblException.Text = "";
				txtCorleoneBalance.Text = "";
				txtTattagliaBalance.Text = "";
				
				// Disable all the buttons on the form.
				DisableButts();
				
				// Remove the existing account instances.
				
				if (corleoneAccount != null)
					corleoneAccount.Remove();
				
				if (tattagliaAccount != null)
					tattagliaAccount.Remove();
				
				// Prepare the transaction endpoint URL for JTA controll (begin, rollback and commit webmethods)
				PrepareGeneralVariables();
				
				// Create the accounts again.
				InitializeAccounts();
				
				// Enable all the form buttons again to give the control to the demo user.
				EnableButts();
			}
			catch (WebException ex)
			{
				lblException.Text = ex.Message + "\nPlease enter correct URL for WASP root and reset the demo.";
			}
			catch(Exception ex)
			{
				//If the transaction is not nulled, roll it back.
				CheckTransaction();
				
				// Show the exception message and stack trace to the client (only for demo purposes).
				lblException.Text = ex.Message + "\n" + ex.StackTrace;
				// Nul the proxies to eliminate exceptions on the form.
				corleoneAccount = null;
				tattagliaAccount = null;
				DisableButts();
			}
			finally
			{	
				Session["corleoneAccount"] = corleoneAccount;
				Session["tattagliaAccount"] = tattagliaAccount;

			}
		}
		
		private void cmdPayWorkDebts_Click(object sender, System.EventArgs e)
		{
			try
			{
				lblException.Text = "";
				transactionId = GeneralUtils.GenerateId();
				

				ProcessTransaction(TransAction.begin);
								
				for(int i = 0; i < paDebtsWork.Controls.Count;i++)
				{
					if (paDebtsWork.Controls[i].GetType().FullName != "System.Web.UI.LiteralControl")
					{
						if (paDebtsWork.Controls[i].ID.Substring(0,13).Equals("txtWorkAmount"))
						{
							tattagliaAccount.Withdraw(Convert.ToInt32(((TextBox)(paDebtsWork.Controls[i])).Text));
							corleoneAccount.Deposit(Convert.ToInt32(((TextBox)(paDebtsWork.Controls[i])).Text));
					
							int balance = tattagliaAccount.GetBalance();

							if(balance < 0)
							{
								ProcessTransaction(TransAction.rollback);

								lblException.Text = "There is not enough money on the Tattaglia's account!";
								return;
							}
						}
					}
				}

				ProcessTransaction(TransAction.commit);
			
			}
			catch (Exception ex)
			{
				CheckTransaction();
				lblException.Text = ex.Message + "\n" + ex.StackTrace;
			}
			finally
			{
				txtCorleoneBalance.Text = "";
				txtTattagliaBalance.Text = "";
				txtCorleoneBalance.Text = corleoneAccount.GetBalance().ToString();
				txtTattagliaBalance.Text = tattagliaAccount.GetBalance().ToString();

				Session["corleoneAccount"] = corleoneAccount;
				Session["tattagliaAccount"] = tattagliaAccount;

			}
		}
		
		private void cmdPayOtherDebts_Click(object sender, System.EventArgs e)
		{
			try
			{
				lblException.Text = "";
				transactionId = GeneralUtils.GenerateId();

				ProcessTransaction(TransAction.begin);
								
				for(int i = 0; i < paDebtsOther.Controls.Count;i++)
				{
					if (paDebtsOther.Controls[i].GetType().FullName != "System.Web.UI.LiteralControl")
					{
						if (paDebtsOther.Controls[i].ID.Substring(0,14).Equals("txtOtherAmount"))
						{
							tattagliaAccount.Withdraw(Convert.ToInt32(((TextBox)(paDebtsOther.Controls[i])).Text));
							corleoneAccount.Deposit(Convert.ToInt32(((TextBox)(paDebtsOther.Controls[i])).Text));
					
							int balance = tattagliaAccount.GetBalance();

							if(balance < 0)
							{
								ProcessTransaction(TransAction.rollback);
								lblException.Text = "There is not enought money on the Tattaglia's account!";
								return;
							}
						}
					}
				}
				
				ProcessTransaction(TransAction.commit);
			}
			catch (Exception ex)
			{
				CheckTransaction();
				lblException.Text = ex.Message + "\n" + ex.StackTrace;
			}
			finally
			{
				txtCorleoneBalance.Text = "";
				txtTattagliaBalance.Text = "";
				txtCorleoneBalance.Text = corleoneAccount.GetBalance().ToString();
				txtTattagliaBalance.Text = tattagliaAccount.GetBalance().ToString();

				Session["corleoneAccount"] = corleoneAccount;
				Session["tattagliaAccount"] = tattagliaAccount;
			}

			
		}
		
		
		private void PrepareGeneralVariables()
		{
			string endPointURL	= txtWaspRootUrl.Text;
			
			this.jtaEndPointUrl = endPointURL + JTA_END_POINT_URL;
			this.ejbHomeLocation = endPointURL + EJB_HOME_LOCATION;
			Session["jtaEndPointUrl"] = jtaEndPointUrl;
			Session["ejbHomeLocation"] = ejbHomeLocation;
		}
		
		private void InitializeAccounts()
		{
			// Creates the proxies to the servers remote interfaces.
			corleoneAccount = new EJBInstanceProxy(GetRemoteReferenceInstance());
			tattagliaAccount = new EJBInstanceProxy(GetRemoteReferenceInstance());
			
			//Set the balance to zero. Nuls the all the balances.
			corleoneAccount.SetBalance(0);
			tattagliaAccount.SetBalance(0);
			
			// Deposit the default amounts.
			corleoneAccount.Deposit(10000000);
			tattagliaAccount.Deposit(15000);
			
			// Set the balance to text boxes on the client, to show the actuall balance to the demo user.
			txtCorleoneBalance.Text = corleoneAccount.GetBalance().ToString();
			txtTattagliaBalance.Text = tattagliaAccount.GetBalance().ToString();
			
		}
		
		/// <summary>
		/// Rolls back the pending transaction, if there is one.
		/// </summary>
		private void CheckTransaction()
		{
			if (transactionCounter != 0)
			{
				try
				{
					ProcessTransaction(TransAction.rollback);
				}
				catch(Exception ex)
				{
					lblException.Text = ex.Message + "\n" + ex.StackTrace;
				}
			}
		}
		
		private void DisableButts()
		{
			cmdPayWorkDebts.Enabled = false;
			cmdPayOtherDebts.Enabled = false;
			cmdClean.Enabled = false;
		}
		
		private void EnableButts()
		{
			cmdPayWorkDebts.Enabled = true;
			cmdPayOtherDebts.Enabled = true;
			cmdClean.Enabled = true;	
		}
		
		/// <summary>
		/// Creates the proxy of the JTAService webservice, if needed, and sets the current transaction id to its SOAP header.
		/// </summary>
		private void InitializeJTAService()
		{
			if(this.jtaService == null)
			{
				// Creates new WS proxy.
				jtaService = new JTAService();
				// Puts the server, port and directory where the service is located.
				jtaService.Url = jtaEndPointUrl;
				
				// Creates new SOAP header with transaction Id.
				TxId txId = new TxId();
				txId.MustUnderstand = true;
				txId.id = null;
				txId.NoTxResume = "yes";
				jtaService.TxIdValue = txId;
			}
			jtaService.TxIdValue.id = transactionId;
		}
		
		/// <summary>
		/// Begins, commits or rolls back the transaction through the JTA Web Service.
		/// </summary>
		/// <param name="transAction">The transaction operation to invoke.</param>
		private void ProcessTransaction(TransAction transAction)
		{
			InitializeJTAService();

			// After configuring the service (URL and SOAP header) invokes the appropriate method.
			switch (transAction)
			{
					
				case TransAction.begin:
					jtaService.begin();
					// Increments the transaction counter.
					transactionCounter++;
					// Sets the transaction contexts to the proxies.
					
					corleoneAccount.TransactionId	= transactionId;
					tattagliaAccount.TransactionId	= transactionId;
					break;
				
				
				case TransAction.commit:
					jtaService.commit();
					// Decrements the transaction counter.
					transactionCounter--;
					corleoneAccount.TransactionId = "";
					tattagliaAccount.TransactionId = "";
					transactionId = "";
					break;
				
				
				case TransAction.rollback:
					jtaService.rollback();
					// Decrements the transaction counter.
					transactionCounter--;
					corleoneAccount.TransactionId = "";
					tattagliaAccount.TransactionId = "";
					transactionId = "";
					break;
			}

		}
		
		/// <summary>
		/// Creates the remote reference to a new EJB instance.
		/// </summary>
		/// <returns>RemoteReferenceInstance which encapsulates the instance id and the wsdl of the instance.</returns>
		private RemoteReferenceInstance GetRemoteReferenceInstance()
		{

			InitializeBeanService();
			RemoteReferenceInstance rri = new RemoteReferenceInstance();
			serviceReference sr =  accountBeanService.create();
			rri.RemoteReferenceId = sr.instanceID;
			rri.EjbInstanceWsdl = sr.wsdl;

			return rri; 
			
		}
		
		private void InitializeBeanService()
		{
			
			if(this.accountBeanService == null)
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.ejbHomeLocation);
				HttpWebResponse res = (HttpWebResponse)request.GetResponse();
				res.Close();

				this.accountBeanService = new jndiAccountBean();
				
				accountBeanService.Url = this.ejbHomeLocation;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
				txtWaspRootUrl.Text = WASP_ROOT_URL;
			lblException.Text = "";
			if(Session["corleoneAccount"] == null  || Session["tattagliaAccount"] == null || Session["jtaEndPointUrl"] == null || Session["ejbHomeLocation"] == null)
			{
				cmdReset_Click(sender, e);
			}
			else
			{
				corleoneAccount = (EJBInstanceProxy)Session["corleoneAccount"];
				tattagliaAccount = (EJBInstanceProxy)Session["tattagliaAccount"];
				jtaEndPointUrl = Session["jtaEndPointUrl"].ToString();
				ejbHomeLocation = Session["ejbHomeLocation"].ToString();
			}
			    


		}
		
		/// <summary>
		/// Removes the ejb instances from the container.
		/// </summary>
		/// <param name="sender">Object that invokes the method.</param>
		/// <param name="e">Click event arguments.</param>
		private void cmdClean_Click(object sender, System.EventArgs e)
		{
			try
			{
				lblException.Text = "";
				txtCorleoneBalance.Text = "";
				txtTattagliaBalance.Text = "";

				if (corleoneAccount != null)
					corleoneAccount.Remove();
				if (tattagliaAccount != null)
					tattagliaAccount.Remove();

			}
			catch(Exception ex)
			{
				lblException.Text = ex.Message + "\n" + ex.StackTrace;
			}
			finally
			{
				Session["corleoneAccount"] = null;
				Session["tattagliaAccount"] = null;
				DisableButts();
			}
		}


	}
}
