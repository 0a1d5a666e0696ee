// Stand-in for the EJB application server that the page calls over SOAP, which can't be had here:
// the account home service, the account instances with their WSDL, and the transaction service.
// It serves only what the page's code calls. Start: mono AppServer.exe [root URL]
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace AppServer
{
	public class Program
	{
		private const string HOME_PATH = "/demo/ejbWebservice/AccountBean";
		private const string INSTANCE_PATH = "/demo/ejbWebservice/AccountInstance";
		private const string JTA_PATH = "/internal/jta-dl/";
		private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";
		private const string TX_NS = "http://systinet.com/soap-jta/";
		private const string ACCOUNT_NS = "urn:ejbUnderJta:account";

		private static string root;
		private static int lastInstance;
		private static Dictionary<string, int> balances = new Dictionary<string, int>();
		// For each open transaction, the balance of each account before its first change in it.
		private static Dictionary<string, Dictionary<string, int>> transactions = new Dictionary<string, Dictionary<string, int>>();

		public static void Main(string[] args)
		{
			root = (args.Length > 0 ? args[0] : "http://localhost:9090/wasp").TrimEnd('/');
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(root + "/");
			listener.Start();
			Console.WriteLine("Serving " + root);
			while (true)
				Serve(listener.GetContext());
		}

		private static void Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.Substring(new Uri(root).AbsolutePath.TrimEnd('/').Length);
			string reply;
			context.Response.ContentType = "text/xml; charset=utf-8";
			try
			{
				if (context.Request.HttpMethod == "GET" && path == HOME_PATH)
					reply = "<home>Account home</home>";
				else if (context.Request.HttpMethod == "GET" && path.StartsWith(INSTANCE_PATH + "/"))
					reply = Wsdl();
				else if (context.Request.HttpMethod == "POST" && (path == HOME_PATH || path == INSTANCE_PATH || path == JTA_PATH))
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					string operation = context.Request.Headers["SOAPAction"].Trim('"').Split('#')[1];
					reply = Envelope(request, path == HOME_PATH ? Create() : path == JTA_PATH ? Transaction(request, operation) : Account(request, operation));
				}
				else
				{
					context.Response.StatusCode = 404;
					reply = "<error>Not found: " + SecurityElement.Escape(path) + "</error>";
				}
			}
			catch (Exception ex)
			{
				context.Response.StatusCode = 500;
				reply = "<soap:Envelope xmlns:soap=\"" + SOAP_NS + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
					+ SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		/// <summary>
		/// Wraps a reply body; the TxId header of the request goes back with it, as the callers keep it InOut.
		/// </summary>
		private static string Envelope(XmlDocument request, string body)
		{
			string header = "";
			if (Header(request, "id") != null)
				header = "<TxId xmlns=\"" + TX_NS + "\"><id>" + SecurityElement.Escape(Header(request, "id")) + "</id><NoTxResume>"
					+ SecurityElement.Escape(Header(request, "NoTxResume")) + "</NoTxResume></TxId>";
			return "<soap:Envelope xmlns:soap=\"" + SOAP_NS + "\"><soap:Header>" + header + "</soap:Header><soap:Body>" + body + "</soap:Body></soap:Envelope>";
		}

		private static string Header(XmlDocument request, string name)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
			ns.AddNamespace("soap", SOAP_NS);
			ns.AddNamespace("tx", TX_NS);
			ns.AddNamespace("a", ACCOUNT_NS);
			XmlNode node = request.SelectSingleNode(name == "instance" ? "/soap:Envelope/soap:Header/a:instance" : "/soap:Envelope/soap:Header/tx:TxId/tx:" + name, ns);
			return node == null || node.InnerText == "" ? null : node.InnerText;
		}

		private static string Create()
		{
			string id = (++lastInstance).ToString();
			balances[id] = 0;
			return "<serviceReference_Response xmlns=\"http://systinet.com/xsd/SchemaTypes/\"><wsdl xmlns=\"http://idoox.com/interface\">"
				+ root + INSTANCE_PATH + "/" + id + "?wsdl</wsdl><instanceID xmlns=\"http://idoox.com/interface\">" + id + "</instanceID></serviceReference_Response>";
		}

		private static string Transaction(XmlDocument request, string operation)
		{
			string id = Header(request, "id");
			if (operation == "begin")
			{
				if (id == null || transactions.ContainsKey(id))
					throw new Exception("Transaction " + id + " is already begun");
				transactions[id] = new Dictionary<string, int>();
				return "";
			}
			Dictionary<string, int> before = OpenTransaction(id);
			if (operation == "rollback")
				foreach (KeyValuePair<string, int> account in before)
					balances[account.Key] = account.Value;
			else if (operation != "commit")
				throw new Exception("Unknown operation " + operation);
			transactions.Remove(id);
			return "";
		}

		private static Dictionary<string, int> OpenTransaction(string id)
		{
			if (id == null || !transactions.ContainsKey(id))
				throw new Exception("Unknown transaction " + id);
			return transactions[id];
		}

		private static string Account(XmlDocument request, string operation)
		{
			string instance = Header(request, "instance");
			if (instance == null || !balances.ContainsKey(instance))
				throw new Exception("Unknown account instance " + instance);
			if (operation == "getBalance")
				return "<balance xmlns=\"" + ACCOUNT_NS + "\">" + balances[instance] + "</balance>";

			if (Header(request, "id") != null)
			{
				Dictionary<string, int> before = OpenTransaction(Header(request, "id"));
				if (!before.ContainsKey(instance))
					before[instance] = balances[instance];
			}
			XmlNode body = request.GetElementsByTagName("Body", SOAP_NS)[0];
			switch (operation)
			{
				case "setBalance": balances[instance] = int.Parse(body.InnerText.Trim()); break;
				case "deposit": balances[instance] += int.Parse(body.InnerText.Trim()); break;
				case "withdraw": balances[instance] -= int.Parse(body.InnerText.Trim()); break;
				case "remove": balances.Remove(instance); break;
				default: throw new Exception("Unknown operation " + operation);
			}
			return "";
		}

		/// <summary>
		/// The WSDL of an account instance: document/literal, each operation with the instance and TxId headers.
		/// </summary>
		private static string Wsdl()
		{
			string[,] operations = { { "getBalance", "none", "balance" }, { "setBalance", "amount", "none" },
				{ "deposit", "amount", "none" }, { "withdraw", "amount", "none" }, { "remove", "none", "none" } };
			StringBuilder portType = new StringBuilder(), binding = new StringBuilder();
			for (int i = 0; i < operations.GetLength(0); i++)
			{
				portType.AppendFormat("<operation name='{0}'><input message='tns:{1}'/><output message='tns:{2}'/></operation>",
					operations[i, 0], operations[i, 1], operations[i, 2]);
				binding.AppendFormat("<operation name='{0}'><soap:operation soapAction='{1}#{0}'/><input><soap:body use='literal'/>"
					+ "<soap:header message='tns:headers' part='instance' use='literal'/><soap:header message='tns:headers' part='TxId' use='literal'/>"
					+ "</input><output><soap:body use='literal'/></output></operation>", operations[i, 0], ACCOUNT_NS);
			}
			return "<definitions name='Account' targetNamespace='" + ACCOUNT_NS + "' xmlns='http://schemas.xmlsoap.org/wsdl/'"
				+ " xmlns:soap='http://schemas.xmlsoap.org/wsdl/soap/' xmlns:xsd='http://www.w3.org/2001/XMLSchema'"
				+ " xmlns:tns='" + ACCOUNT_NS + "' xmlns:tx='" + TX_NS + "'><types>"
				+ "<xsd:schema targetNamespace='" + ACCOUNT_NS + "'>"
				+ "<xsd:element name='instance'><xsd:complexType><xsd:choice><xsd:element name='id' type='xsd:string'/></xsd:choice></xsd:complexType></xsd:element>"
				+ "<xsd:element name='amount' type='xsd:int'/><xsd:element name='balance' type='xsd:int'/></xsd:schema>"
				+ "<xsd:schema targetNamespace='" + TX_NS + "' elementFormDefault='qualified'><xsd:element name='TxId'><xsd:complexType><xsd:sequence>"
				+ "<xsd:element name='id' type='xsd:string' nillable='true'/><xsd:element name='NoTxResume' type='xsd:string' nillable='true'/>"
				+ "</xsd:sequence></xsd:complexType></xsd:element></xsd:schema></types>"
				+ "<message name='headers'><part name='instance' element='tns:instance'/><part name='TxId' element='tx:TxId'/></message>"
				+ "<message name='none'/><message name='amount'><part name='amount' element='tns:amount'/></message>"
				+ "<message name='balance'><part name='balance' element='tns:balance'/></message>"
				+ "<portType name='Account'>" + portType + "</portType>"
				+ "<binding name='AccountBinding' type='tns:Account'><soap:binding style='document' transport='http://schemas.xmlsoap.org/soap/http'/>"
				+ binding + "</binding><service name='Account'><port name='AccountPort' binding='tns:AccountBinding'>"
				+ "<soap:address location='" + root + INSTANCE_PATH + "'/></port></service></definitions>";
		}
	}
}
