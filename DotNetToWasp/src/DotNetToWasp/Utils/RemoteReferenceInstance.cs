/*
 * Plain holder that pairs a remote reference id with an EJB instance WSDL string; both properties
 * store and return values unchanged, including null, with no checks.
 */
namespace DotNetToWasp.Utils
{
	/// <summary>
	/// Summary description for RemoteReferenceInstance.
	/// </summary>
	public class RemoteReferenceInstance
	{
		#region fields

		/// <summary>
		/// Stays null until RemoteReferenceId is set, since no constructor assigns it.
		/// </summary>
		private string remoteRefId;
		private string ejbInstanceWsdl;

		#endregion

		#region Properties

		public string RemoteReferenceId
		{
			get
			{
				return remoteRefId;
			}
			set
			{
				remoteRefId = value;
			}
		}

		public string EjbInstanceWsdl
		{
			get
			{
				return ejbInstanceWsdl;

			}
			set
			{
				ejbInstanceWsdl = value;
			}
		}

		#endregion

	}
}
