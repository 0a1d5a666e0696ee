/*
 * Exposes one remote account object as typed operations on top of a dynamically built SOAP client.
 * The constructor builds the client and two header objects and attaches the remote reference
 * header once. Before each call, every operation re-applies the transaction header from
 * TransactionId and then invokes the remote method by name, so a change to TransactionId takes
 * effect on the next call.
 */
using DotNetToWasp.DynamicWebService;
using DotNetToWasp.Utils;

public class EJBInstanceProxy {

    private static string TX_HEADER_INSTANCE_NAME = "TxIdValue";
    private static string INSTANCE_HEADER_INSTANCE_NAME = "instanceValue";

    private string transactionId;
    private DynamicWebServiceProxy ws;
    private object proxy;
    private object txId;
    private object refId;

    public EJBInstanceProxy(RemoteReferenceInstance remRef)
    {
        transactionId = "";

        ws = new DynamicWebServiceProxy(remRef.EjbInstanceWsdl);
        proxy = ws.GetDynamicProxyInstance();
        txId =  ws.GetDynamicTxIdHeaderInstance();
        refId = ws.GetDynamicRemoteRefInstance();

        SetRemoteRefId(remRef.RemoteReferenceId);
        SetTransactionId();
    }

    public int GetBalance()
    {
        SetTransactionId();
        object balance = ws.InvokeProxyMethod(proxy, "getBalance");
        return (int)balance;
    }

    public void SetBalance(int amount)
    {
        SetTransactionId();
        ws.InvokeProxyMethod(proxy, "setBalance", amount);
    }

    public void Deposit(int amount)
    {
        SetTransactionId();
        ws.InvokeProxyMethod(proxy, "deposit", amount);
    }

    public void Withdraw(int amount)
    {
        SetTransactionId();
        ws.InvokeProxyMethod(proxy, "withdraw", amount);
    }

    public void Remove()
    {
        SetTransactionId();
        ws.InvokeProxyMethod(proxy, "remove");
    }

    private void SetRemoteRefId(string remoteRefId)
    {
        ws.SetProxyField( refId, "Item", remoteRefId );
        ws.SetProxyField(proxy, INSTANCE_HEADER_INSTANCE_NAME, refId);
    }

    private void SetTransactionId()
    {
        // An empty string means no transaction, and the header field is cleared; a null
        // TransactionId is not empty, so it fills the header with a null id.
        if( transactionId != "" )
        {
            ws.SetProxyField(txId, "id", transactionId);
            ws.SetProxyField(txId, "NoTxResume", "no");
            ws.SetProxyProperty(txId, "MustUnderstand", true);
            ws.SetProxyField(proxy, TX_HEADER_INSTANCE_NAME, txId);
        }
        else
        {
            ws.SetProxyField(proxy, TX_HEADER_INSTANCE_NAME, null);
        }
    }

    public string TransactionId
    {
        get{return this.transactionId;}
        set{this.transactionId=value;}
    }

}
