/*
 * Builds a SOAP client at run time from a WSDL document fetched over HTTP, and lets callers drive
 * that client through reflection. The constructor downloads the WSDL and each WSDL it imports, has
 * the service description importer generate C# into a fixed namespace, compiles it in memory, and
 * stores the assembly and the first service's name with its dots removed. The Get...Instance
 * methods then create the client class and two header classes from that assembly by full type
 * name. The remaining methods call methods, or set fields and properties, on those objects by
 * name. Every instance method reads the stored assembly, so it depends on the constructor having
 * completed.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Web.Services.Description;
using System.Xml;
using System.IO;
using System.Text;
using System.Net;

using Microsoft.CSharp;

namespace DotNetToWasp.DynamicWebService
{
    public class DynamicWebServiceProxy
	{
		private const string PROTOCOL_NAME = "Soap";
		private const string TX_ID_HEADER_CLASS = "TxId";
		private const string REMOTE_REF_HEADER_CLASS = "instance";
		/// <summary>
		/// All generated types go into this namespace, and the lookups prefix it to a class name,
		/// for example producing "ejbUnderJta.runtime.TxId"; the two header names must match the
		/// header classes the importer emits.
		/// </summary>
		private const string RUNTIME_STUB_NAMESPACE = "ejbUnderJta.runtime";

		/// <summary>
		/// Set only by BuildAssemblyFromWsdl, which either assigns it or throws, so a constructed
		/// object never has it null.
		/// </summary>
		private Assembly assembly = null;
		private string proxySource = "";
		/// <summary>
		/// Holds the first service's name with its dots removed, for example "Bank.Account" becomes
		/// "BankAccount"; it is used as the class name of the generated client.
		/// </summary>
		private string serviceName = "";

		/// <summary>
		/// Download and compilation run eagerly, so constructing an object makes network requests
		/// and runs the compiler, and a failure in either step is thrown from here.
		/// </summary>
		public DynamicWebServiceProxy(string wsdlSource)
		{
			string wsdl = GetWsdlFromUri(wsdlSource);

			BuildAssemblyFromWsdl(wsdl);
		}

		private string RemoveDots( string str )
		{
			return str.Replace(".", "");
		}

		private string GetWsdlFromUri(string wsdlSource)
		{
			string wsdl = null;

			//create a web request from the WSDL source
			if (wsdlSource.StartsWith("http://"))
			{
				// Create a 'WebRequest' object with the specified Url.
				WebRequest webRequest = WebRequest.Create(wsdlSource);
			

				// Send the 'WebRequest' and wait for response.
				WebResponse myWebResponse = webRequest.GetResponse();

				// Stream the results back and load them into the string.

				Stream myResponseStream = myWebResponse.GetResponseStream();
				// The body is decoded as UTF-8 whatever charset the response declares.
				Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
				StreamReader wsdlStream = new StreamReader(myResponseStream, encode );

				wsdl = wsdlStream.ReadToEnd();

				// Closing the reader also closes the response stream it wraps.
				wsdlStream.Close();
			}
			else throw new Exception("The URI prefix is not recognized");

			return wsdl;
		}

		private Assembly BuildAssemblyFromWsdl(string wsdl)
		{
			System.CodeDom.CodeNamespace codeNamespace = new CodeNamespace(RUNTIME_STUB_NAMESPACE);

            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();

            StringReader wsdlFile;

			wsdlFile  = new StringReader(wsdl);
			XmlTextReader reader = new XmlTextReader(wsdlFile);
			// With no resolver, external DTDs and entities referenced by the WSDL are not fetched.
			reader.XmlResolver = null;
			ServiceDescription serviceDesc = ServiceDescription.Read(reader);
			reader.Close();

			// With no app-setting key, the generated client's constructor hard-codes the service
			// address from the WSDL.
			importer.AddServiceDescription(serviceDesc, null, null);
			// Read before the loop below reassigns serviceDesc, so the name comes from the
			// top-level document; if that document defines no services, the index throws.
			serviceName = RemoveDots( serviceDesc.Services[0].Name );

			// Imported locations follow the same http-only rule, and imports inside imported
			// documents are not followed.
			foreach (Import import in serviceDesc.Imports)
			{
				wsdl = GetWsdlFromUri(import.Location);
				
				wsdlFile  = new StringReader(wsdl);
				reader = new XmlTextReader(wsdlFile);
				reader.XmlResolver = null;
				serviceDesc = ServiceDescription.Read(reader);
				reader.Close();
					
				importer.AddServiceDescription(serviceDesc, null, null);
			}
            
			importer.ProtocolName = PROTOCOL_NAME;
			// Import runs only after every description has been added, so types defined in
			// imported documents can be resolved.
			importer.Import(codeNamespace, null);

			CSharpCodeProvider provider = new CSharpCodeProvider();
			ICodeGenerator codeGenerator = provider.CreateGenerator();

			System.Text.StringBuilder fileContents = new System.Text.StringBuilder();
			StringWriter fileWriter = new StringWriter(fileContents);

			// The namespace is rendered to C# text, and that text, not the CodeDOM graph, is what
			// gets compiled.
			codeGenerator.GenerateCodeFromNamespace(codeNamespace, fileWriter, null);
			proxySource = fileContents.ToString();
			fileWriter.Close();


            CompilerParameters compilerParams = new CompilerParameters();
            // The generated client derives from SoapHttpClientProtocol and uses XML serialization
            // attributes, which these three assemblies supply.
            compilerParams.ReferencedAssemblies.Add("System.dll");
            compilerParams.ReferencedAssemblies.Add("System.Xml.dll");
			compilerParams.ReferencedAssemblies.Add("System.Web.Services.dll");
            
            compilerParams.GenerateExecutable = false;
            // The assembly is kept only in memory, so no temporary file is left behind for it.
            compilerParams.GenerateInMemory = true;
            compilerParams.IncludeDebugInformation = false;

            ICodeCompiler compiler = provider.CreateCompiler();

			CompilerResults compilerResults = compiler.CompileAssemblyFromSource(compilerParams, proxySource );

            // Errors also contains warnings, so any entry counts; only the count goes into the
            // message, and the individual texts stay in compilerResults.
            if (compilerResults.Errors.Count > 0)
			{
                throw new Exception(String.Format("Build failed: {0} errors", compilerResults.Errors.Count));
			}
            else assembly = compilerResults.CompiledAssembly;
			// The constructor ignores this return value and relies on the field.
			return assembly;
		}

		public object GetDynamicProxyInstance()
		{
			string classname =  RUNTIME_STUB_NAMESPACE + "." + serviceName;
			// GetType returns null for an unknown name, so a mismatch between serviceName and the
			// generated class ends in an ArgumentNullException from CreateInstance.
			Type t = assembly.GetType( classname );
			return Activator.CreateInstance( t );
		}

		public object GetDynamicTxIdHeaderInstance()
		{
			// Each call creates a new header object; nothing is cached.
			string classname =  RUNTIME_STUB_NAMESPACE + "." + TX_ID_HEADER_CLASS;
			Type t = assembly.GetType( classname );
			return Activator.CreateInstance( t );
		}

		public object GetDynamicRemoteRefInstance()
		{
			string classname =  RUNTIME_STUB_NAMESPACE + "." + REMOTE_REF_HEADER_CLASS;
			Type t = assembly.GetType( classname );
			return Activator.CreateInstance( t );
		}

		public object InvokeProxyMethod( object dynamicProxyInstance, string methodName, params object[] methodParameters )
		{
			// GetMethod matches by name only: if the type overloads that name it throws
			// AmbiguousMatchException, and an unknown name leaves methodInfo null.
			MethodInfo methodInfo = dynamicProxyInstance.GetType().GetMethod( methodName );
			// Arguments pass through in the given count and order; an exception raised by the SOAP
			// call arrives wrapped in a TargetInvocationException.
			return methodInfo.Invoke( dynamicProxyInstance, methodParameters );
		}

		public void SetProxyField( object dynamicProxyInstance, string fieldName, Object fieldValue )
		{
			// Only public fields are found, and the value must be assignable to the field's type
			// or SetValue throws.
			FieldInfo fieldInfo = dynamicProxyInstance.GetType().GetField( fieldName );
			fieldInfo.SetValue( dynamicProxyInstance, fieldValue );
		}

		public void SetProxyProperty( object dynamicProxyInstance, string propertyName, Object propertyValue )
		{
			PropertyInfo propertyInfo = dynamicProxyInstance.GetType().GetProperty( propertyName );
			propertyInfo.SetValue( dynamicProxyInstance, propertyValue, null );
		}

	}
}
