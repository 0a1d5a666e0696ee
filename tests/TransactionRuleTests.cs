/*
 * Checks two rules directly through the page's service classes, without the page: a rollback
 * undoes only calls sent with its transaction id, and the dynamic proxy refuses a WSDL address
 * that is not HTTP.
 */
using System;
using DotNetToWasp.DynamicWebService;
using DotNetToWasp.Utils;
using ejbUnderJta.jndi;
using ejbUnderJta.jta;
using Xunit;

/// <summary>
/// The rules the payments rest on, through the classes the page joins, against the application server stand-in.
/// </summary>
[Collection("host")]
public class TransactionRuleTests
{
	[Fact]
	public void RollbackUndoesOnlyTheCallsMadeUnderItsTransactionId()
	{
		EJBInstanceProxy inTransaction = NewAccount(), outside = NewAccount();
		JTAService jta = new JTAService();
		jta.Url = Host.ROOT_URL + "/internal/jta-dl/";
		jta.TxIdValue = new ejbUnderJta.jta.TxId();
		jta.TxIdValue.id = GeneralUtils.GenerateId();
		jta.begin();

		// Only this proxy carries the transaction id, so its 700 falls under the transaction while
		// the 300 on the other account does not. After the rollback the first account reads 0 and
		// the second still reads 300.
		inTransaction.TransactionId = jta.TxIdValue.id;
		inTransaction.Deposit(700);
		outside.Deposit(300);
		Assert.Equal(700, inTransaction.GetBalance());
		jta.rollback();

		Assert.Equal(0, inTransaction.GetBalance());
		Assert.Equal(300, outside.GetBalance());
	}

	[Fact]
	public void TheProxyIsBuiltOnlyFromAnHttpWsdl()
	{
		// Assert.Throws matches the exact type, so this passes only if a plain Exception, not a
		// subclass, comes out with this message.
		Exception refused = Assert.Throws<Exception>(() => new DynamicWebServiceProxy("file:///tmp/Account.wsdl"));

		Assert.Equal("The URI prefix is not recognized", refused.Message);
	}

	/// <summary>
	/// Creates a new account through the home service and builds a proxy from the returned instance
	/// id and WSDL address. The rollback test expects such an account to start at 0.
	/// </summary>
	private static EJBInstanceProxy NewAccount()
	{
		jndiAccountBean home = new jndiAccountBean();
		home.Url = Host.ROOT_URL + "/demo/ejbWebservice/AccountBean";
		serviceReference reference = home.create();
		RemoteReferenceInstance instance = new RemoteReferenceInstance();
		instance.RemoteReferenceId = reference.instanceID;
		instance.EjbInstanceWsdl = reference.wsdl;
		return new EJBInstanceProxy(instance);
	}
}
