/*
 * Wraps a remote license server's XML web service. The static login methods post credentials or a
 * product key, take a session id from the reply, and build an instance whose handler sends that id
 * as a JSESSIONID cookie. Instance methods build URIs from the stored host name and the shared API
 * path, send requests through sendRequest using that handler, and read fields from the XML
 * replies. Several lookups read a product key record first, then log in again to fetch the linked
 * entitlement record. Failures surface as SentinelEmsException subclasses, each carrying a message
 * resource id.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace Sentinel
{
#region public class SentinelEmsService
	/// <summary>Service toward EMS.</summary>
	/// <remarks>This interface is very similar to Sentinel EMS interface.
	/// See https://localhost:1947/wsdlejp/ws_en_v73.html </remarks>
	public class SentinelEmsService
	{
		#region private enum METHOD
		/// <summary>http method</summary>
		private enum METHOD
		{
			/// <summary>GET</summary>
			GET,
			/// <summary>PUT</summary>
			PUT,
			/// <summary>POST</summary>
			POST,
			/// <summary>DELETE</summary>
			DELETE,
		}
		#endregion

		#region ---Constructor---
		private SentinelEmsService(string hostname, string sessionId = null)
			: this(hostname, new Cookie[] { new Cookie("JSESSIONID", sessionId) })
		{
			foreach (var cook in _cookies)
			{
				cook.Domain = hostname.Replace("https://", string.Empty);
				_handler.CookieContainer.Add(cook);
			}
		}

		/// <summary>
		/// Stores the host and a copied list of cookies, and creates a handler with cookies
		/// enabled. It adds no cookies itself, which is why the other constructor's body does.
		/// </summary>
		private SentinelEmsService(string hostname, IEnumerable<Cookie> cookies)
		{
			_hostname = hostname;
			_cookies = cookies.ToList();

			_handler = new HttpClientHandler();
			_handler.UseCookies = true;
		}
		#endregion

		#region --------Method-------
		#region public SentinelEmsService Login(string hostname)
		/// <summary> Login to EMS </summary>
		/// <param name="hostname">hostname of EMS</param>
		/// <param name="handler">Set HttpClientHandler.</param>
		public static SentinelEmsService Login(string hostname, HttpClientHandler handler = null)
		{
			string apiaddress = _apiAddress + "/login.ws";
			string body = @"<?xml version=""1.0"" encoding=""UTF-8""?>" +
						"<authenticationDetail><userName>Hathor_Application</userName><password><PASSWORD></password></authenticationDetail>";

			string uri = hostname + apiaddress;

			HttpResponseMessage ret = null;

			var client = new HttpClient();
			var content = new StringContent(body, Encoding.UTF8, "application/xml");

			try
			{
				// .Result blocks until the POST finishes. A transport failure arrives wrapped in
				// an AggregateException and is rethrown as the network-disconnected exception.
				ret = client.PostAsync(uri, content).Result;
			}
			catch (AggregateException)
			{
				throw new SentinelEmsNetworkDisconnectedExeption();
			}

			// The session id comes only from the first Set-Cookie header, and no status check runs
			// before it. Parts split on ';' get an '=' if they lack one, so each splits into a
			// name and a value. Example: "JSESSIONID=abc; Path=/" yields "abc". Later parts keep
			// their leading space, so the key matches only when JSESSIONID comes first. A repeated
			// name makes ToDictionary throw.
			string tmp = ret.Headers.GetValues("Set-Cookie").First();
			string sessionId = tmp.Split(';')
								  .Select(d => { return d.Contains('=') ? d : d + '='; }) // add = if only cookie name
								  .Select(d => d.Split(new[] { '=' }, 2))  // cookie is key-value pair
								  .ToDictionary(d => d[0], d => d[1])["JSESSIONID"];

			SentinelEmsService emsService = new SentinelEmsService(hostname, sessionId);

			return emsService;
		}
		#endregion

		#region EMS Customer login
		/// <summary>EMS login with customer license key. </summary>
		/// <param name="hostname">hostname of EMS Machine</param>
		/// <param name="key">key for EMS login</param>
		/// <returns>EMS session information</returns>
		public static SentinelEmsService CustomerLogin(string hostname, byte[] key)
		{
			// The key bytes are read as UTF-8 text and appended to the query string as they are.
			string productKey = Encoding.UTF8.GetString(key);
			string apiaddress = _apiAddress + "/loginByProductKey.ws";
			string query = "?productKey=" + productKey;

			string body = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
			string uri = hostname + apiaddress + query;

			HttpResponseMessage ret = null;

			var client = new HttpClient();
			var content = new StringContent(body, Encoding.UTF8, "application/xml");

			try
			{
				ret = client.PostAsync(uri, content).Result;
			}
			catch (AggregateException)
			{
				throw new SentinelEmsNetworkDisconnectedExeption();
			}

			// A 404 is reported as an invalid product key. Any other status goes on to XML
			// parsing.
			if (ret.StatusCode == HttpStatusCode.NotFound)
			{
				throw new SentinelEmsProductKeyInvaridException();
			}

			string resXml = ret.Content.ReadAsStringAsync().Result;
			XmlDocument doc = new XmlDocument();

			doc.LoadXml(resXml);
			// Takes the first sessionId element at any depth. The reply is parsed and the session
			// built before the non-OK check below. So an error reply reaches that check only if it
			// is XML that contains a sessionId element; otherwise this line throws first.
			string sessionId = doc.GetElementsByTagName("sessionId").Item(0).InnerText;

			SentinelEmsService emsService = new SentinelEmsService(hostname, sessionId);

			if (ret.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelEmsOtherException(ret);
			}

			return emsService;
		}
		#endregion

		#region EMS Activation
		/// <summary>EMS Activation </summary>
		/// <param name="key">Product Key or Hasp Key Id</param>
		/// <param name="c2v">C2V data</param>
		/// <returns>V2C data</returns>
		public byte[] ActivationAndDownloadV2C(byte[] key, byte[] c2v)
		{
			string productKey = Encoding.UTF8.GetString(key);
			// The quotes around the key are removed again when the URI is built, so the path
			// becomes /productKey/KEY/activation.ws under the API address.
			string apiaddress = _apiAddress + "/productKey/\"" + productKey + "\"/activation.ws";

			// The C2V text is placed inside a CDATA section, so it is sent without XML escaping.
			// These two strings are the halves that surround it.
			string strbody = @"<activation><activationInput><activationAttribute><attributeValue><![CDATA[";
			string strbody1 = @"]]></attributeValue><attributeName>C2V</attributeName></activationAttribute><comments>New Comments Added By Web Services</comments></activationInput></activation >";

			string c2vString = Encoding.UTF8.GetString(c2v);

			string uri = _hostname + apiaddress.Replace("\"", ""); ;
			string body = strbody + c2vString + strbody1;

			HttpResponseMessage ret = sendRequest(uri, body, METHOD.POST);

			if (ret.StatusCode != HttpStatusCode.OK)
			{
				IEnumerable<string> errorCodes;
				// Only an EMS_APPLICATION_ERROR header whose first value is 831 maps to the
				// insufficient-activations exception. Any other non-OK reply becomes
				// SentinelEmsOtherException.
				if (ret.Headers.TryGetValues("EMS_APPLICATION_ERROR", out errorCodes) && errorCodes.FirstOrDefault() == "831")
				{
					throw new SentinelEmsActivationNumberInsuffucientException();
				}
				else
				{
					throw new SentinelEmsOtherException(ret);
				}
			}

			string resBody = ret.Content.ReadAsStringAsync().Result;
			// Reads activationOutput/activationString directly under the root and HTML-decodes it,
			// so entities such as &lt; turn back into characters. The text is returned as UTF-8
			// bytes. A missing element throws a NullReferenceException here.
			string v2cString64 = HttpUtility.HtmlDecode(XElement.Parse(resBody).Element("activationOutput").Element("activationString").Value);

			return Encoding.UTF8.GetBytes(v2cString64);
		}


		/// <summary>EMS Activation for HASP HL Key</summary>
		/// <param name="key">Hasp Key Id</param>
		/// <param name="C2V">C2V data</param>
		/// <returns>V2C data</returns>
		public byte[] ActivationAndDownloadV2CforHL(byte[] key, string C2V)
		{
			string productKey = Encoding.UTF8.GetString(key);
			string apiaddress = _apiAddress + "/productKey/\"" + productKey + "\"/activation.ws";

			// Sends the same request as ActivationAndDownloadV2C, but attributeName comes before
			// the value and there is no comments element. The C2V arrives as text, and every
			// non-OK status maps to SentinelEmsOtherException.
			string strbody = @"<activation><activationInput><activationAttribute><attributeName>C2V</attributeName><attributeValue><![CDATA[";
			string strbody1 = @"]]></attributeValue></activationAttribute></activationInput></activation >";

			string uri = _hostname + apiaddress.Replace("\"", "");
			string body = strbody + C2V + strbody1;

			HttpResponseMessage ret = sendRequest(uri, body, METHOD.POST);

			if (ret.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelEmsOtherException(ret);
			}

			string resBody = ret.Content.ReadAsStringAsync().Result;
			string v2cString64 = HttpUtility.HtmlDecode(XElement.Parse(resBody).Element("activationOutput").Element("activationString").Value);

			return Encoding.UTF8.GetBytes(v2cString64);
		}
		#endregion

		#region  Fetch information of Product Key
		/// <summary>Get information of Product Key and its Entitlements. </summary>
		/// <param name="key">Product Key</param>
		public List<SentinelProduct> FetchProductInfo(byte[] key)
		{
			List<SentinelProduct> productList = new List<SentinelProduct>();

			string productKey = Encoding.UTF8.GetString(key);
			string apiaddress = _apiAddress + "/productKey/\"" + productKey + "\".ws";
			string uri = _hostname + apiaddress.Replace("\"", "");
			string body = string.Empty;

			// This first lookup uses this instance's session, and its status is not checked, so
			// the body is parsed whatever it contains.
			HttpResponseMessage resMsg = sendRequest(uri, body, METHOD.GET);
			string resBody = resMsg.Content.ReadAsStringAsync().Result;

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(resBody);

			//Product Key
			XmlNodeList node1 = doc.SelectNodes("productKey/entitlementId");
			// The productKey root must have exactly one direct entitlementId child. Zero or
			// several raise SentinelEmsOtherException.
			if (node1.Count != 1)
			{
				throw new SentinelEmsOtherException(resMsg);
			}
			string entitlementId = node1[0].InnerText;

			//Entitlement
			SentinelEmsService emsService = Login(_hostname, null);

			// The entitlement is fetched with the fresh session from the Login call above, not
			// with this instance's cookie.
			apiaddress = _apiAddress + "/entitlement/" + entitlementId + ".ws";
			uri = _hostname + apiaddress;
			body = string.Empty;

			resMsg = emsService.sendRequest(uri, body, METHOD.GET);
			if (resMsg.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelEmsOtherException(resMsg);
			}

			resBody = resMsg.Content.ReadAsStringAsync().Result;
			doc.LoadXml(resBody);

			// Each itemProduct element at any depth becomes one SentinelProduct, in document
			// order. If there are none, the result is an empty list.
			XmlNodeList node2 = doc.GetElementsByTagName("itemProduct");

			for (int i = 0; i < node2.Count; i++)
			{
				SentinelProduct product = new SentinelProduct(node2[i]);
				productList.Add(product);
			}

			return productList;
		}
		#endregion

		#region  Check Update Product is exist
		/// <summary>Check Update Product is exist. </summary>
		/// <param name="key">Product Key</param>
		/// <returns>Key Id</returns>
		public string GetUpdateKey(byte[] key)
		{
			string productKey = Encoding.UTF8.GetString(key);
			string apiaddress = _apiAddress + "/productKey/\"" + productKey + "\".ws";
			string uri = _hostname + apiaddress.Replace("\"", "");
			string body = string.Empty;

			HttpResponseMessage resMsg = sendRequest(uri, body, METHOD.GET);
			string resBody = resMsg.Content.ReadAsStringAsync().Result;

			XmlDocument doc = new XmlDocument();

			doc.LoadXml(resBody);

			//Product Key
			XmlNodeList node1 = doc.SelectNodes("productKey/entitlementId");
			// Unlike FetchProductInfo, every failure in this method maps to
			// SentinelNoUpdateKeyException. A missing entitlement, a failed fetch and a missing
			// key id all look the same to the caller.
			if (node1.Count != 1)
			{
				throw new SentinelNoUpdateKeyException();
			}
			string entitlementId = node1[0].InnerText;

			//Entitlement
			SentinelEmsService emsService = Login(_hostname, null);

			apiaddress = _apiAddress + "/entitlement/" + entitlementId + ".ws";
			uri = _hostname + apiaddress;
			body = string.Empty;

			resMsg = emsService.sendRequest(uri, body, METHOD.GET);
			if (resMsg.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelNoUpdateKeyException();
			}

			resBody = resMsg.Content.ReadAsStringAsync().Result;
			doc.LoadXml(resBody);

			// Exactly one KeyId element is required anywhere in the entitlement, and its text is
			// the result.
			XmlNodeList node2 = doc.GetElementsByTagName("KeyId");

			if (node2.Count != 1)
			{
				throw new SentinelNoUpdateKeyException();
			}

			return node2[0].InnerText;
		}
		#endregion

		#region Query if new license key
		/// <summary>Check Product Key is a new license key. </summary>
		/// <param name="key">Product Key</param>
		/// <returns>true if Product Key-based or HL Key</returns>
		public bool QueryIfNewLicenseKey(byte[] key)
		{
			string productKey = Encoding.UTF8.GetString(key);
			string apiaddress = _apiAddress + "/productKey/\"" + productKey + "\".ws";
			string uri = _hostname + apiaddress.Replace("\"", "");
			string body = string.Empty;

			HttpResponseMessage resMsg = sendRequest(uri, body, METHOD.GET);

			if (resMsg.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelEmsOtherException(resMsg);
			}

			string resBody = resMsg.Content.ReadAsStringAsync().Result;

			XmlDocument doc = new XmlDocument();

			doc.LoadXml(resBody);

			//Product Key Type
			XmlNodeList node1 = doc.SelectNodes("productKey/type");
			// type must appear exactly once, directly under productKey.
			if (node1.Count != 1)
			{
				throw new SentinelEmsOtherException(resMsg);
			}
			// Only the exact, case-sensitive strings "Product Key-based" and "Sentinel HL Keys"
			// give true. Any other type, including the same words cased differently, gives false.
			string keyType = node1[0].InnerText;

			//Product Key or HL Key
			if (keyType == "Product Key-based" || keyType == "Sentinel HL Keys")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region Query if user registered
		/// <summary>Check User is registered. </summary>
		/// <param name="key">Product Key</param>
		/// <returns>true if Product Key is enabled</returns>
		public bool QueryIfUserRegistered(byte[] key)
		{
			string productKey = Encoding.UTF8.GetString(key);
			// The verbatim strings with doubled quotes build the same quoted path as the other
			// methods, and the next line removes the quotes.
			string apiaddress = _apiAddress + @"/productKey/""" + productKey + @""".ws";
			string uri = _hostname + apiaddress.Replace("\"", "");
			string body = string.Empty;

			HttpResponseMessage resMsg = null;

			resMsg = sendRequest(uri, body, METHOD.GET);
			if (resMsg.StatusCode == HttpStatusCode.NotFound)
			{
				throw new SentinelEmsProductKeyInvaridException();
			}

			if (resMsg.StatusCode != HttpStatusCode.OK)
			{
				throw new SentinelEmsOtherException(resMsg);
			}

			string resBody = resMsg.Content.ReadAsStringAsync().Result;

			XmlDocument doc = new XmlDocument();

			doc.LoadXml(resBody);

			//Product Key enabled
			XmlNodeList node1 = doc.SelectNodes("productKey/enabled");
			// Exactly one enabled element must sit directly under productKey; otherwise
			// SentinelInvalidNumProductFound is raised.
			if (node1.Count != 1)
			{
				throw new SentinelInvalidNumProductFound();
			}

			// Only the exact text "true" counts as registered; "True" or "1" give false.
			if (node1[0].InnerText == "true")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region ----Private Method----
		/// <summary>request EMS</summary>
		/// <param name="uri">uri</param>
		/// <param name="body">body</param>
		/// <param name="method">Http method</param>
		private HttpResponseMessage sendRequest(string uri, string body, METHOD method)
		{
			// A new HttpClient is built over the shared _handler on every call, so the session
			// cookie goes with every request. Transport failures propagate as AggregateException
			// from .Result, unlike the login methods, which convert them.
			HttpResponseMessage resMsg = null;

			var client = new HttpClient(_handler);
			var content = new StringContent(body, Encoding.UTF8, "application/xml");

			// GET and DELETE ignore the body. A METHOD value outside the four cases leaves resMsg
			// null.
			switch (method)
			{
				case METHOD.GET:
					resMsg = client.GetAsync(uri).Result;
					break;
				case METHOD.PUT:
					resMsg = client.PutAsync(uri, content).Result;
					break;
				case METHOD.POST:
					resMsg = client.PostAsync(uri, content).Result;
					break;
				case METHOD.DELETE:
					resMsg = client.DeleteAsync(uri).Result;
					break;
			}

			return resMsg;
		}

		/// <summary>Get HTTP status code of url</summary>
		/// <param name="url">url for request</param>
		/// <returns>HTTP status code</returns>
		private HttpStatusCode GetStatusCode(string url)
		{
			// Error statuses arrive as a WebException, and the status code is taken from its
			// attached response. A failure with no response is rethrown. The finally block closes
			// whichever response was obtained.
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			HttpWebResponse res = null;

			try
			{
				res = (HttpWebResponse)req.GetResponse();
				return res.StatusCode;
			}
			catch (WebException we)
			{
				res = (HttpWebResponse)we.Response;
				if (res != null)
				{
					return res.StatusCode;
				}
				else
				{
					throw;
				}
			}
			finally
			{
				if (res != null)
				{
					res.Close();
				}
			}
		}
		#endregion
		#endregion

		#region Field
		//EMS API address
		private static string _apiAddress = @"/ems/v73/ws";
		//session id of EMS
		private List<Cookie> _cookies;
		/// <summary>
		/// Holds the scheme as well as the host, since every URI is built by putting it in front of
		/// a path.
		/// </summary>
		private string _hostname { get; }
		/// <summary>
		/// One handler per instance holds the cookie container, and every client created in
		/// sendRequest shares it.
		/// </summary>
		private HttpClientHandler _handler { get; }
		#endregion
	}
#endregion


	#region public class SentinelEmsException
	/// <summary>EMS except</summary>
	/// <remarks>Generate if getting error from EMS</remarks>
	public class SentinelEmsException : SystemException
	{
		/// <summary> Constructor</summary>
		public SentinelEmsException() { }
	}
	#endregion

	#region public class SentinelEmsProductKeyInvaridException
	/// <summary>Error to Invarid Product Key</summary>
	public class SentinelEmsProductKeyInvaridException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelEmsProductKeyInvaridException() : base()
		{
			// Holds a resource id rather than display text, unlike SentinelEmsOtherException,
			// which translates its id at construction.
			errorMessage = "IDS_LICENSE_PRODUCT_KEY_INVARID";
		}
	}
	#endregion

	#region public class SentinelEmsNotFoundHLKeyException
	/// <summary> No Hasp HL Key in PC</summary>
	public class SentinelEmsNotFoundHLKeyException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelEmsNotFoundHLKeyException() : base()
		{
			errorMessage = "IDS_LICENSE_DONGLE_NO_EXIST";
		}
	}
	#endregion

	#region public class SentinelEmsNetworkDisconnectedExeption
	/// <summary> Network Disconnected</summary>
	public class SentinelEmsNetworkDisconnectedExeption : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelEmsNetworkDisconnectedExeption() : base()
		{
			errorMessage = "IDS_LICENSE_NETWORK_DISCONNECTED";
		}
	}
	#endregion

	#region public class SentinelEmsActivationNumberInsuffucientException
	/// <summary>Error to Activation Number is insuffcuient</summary>
	public class SentinelEmsActivationNumberInsuffucientException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelEmsActivationNumberInsuffucientException() : base()
		{
			errorMessage = "IDS_LICENSE_ACTIVATION_NUM_INSUFFICIENT";
		}
	}
	#endregion

	#region public class SentinelNoUpdateKeyException
	/// <summary>Error to have no Update Key</summary>
	public class SentinelNoUpdateKeyException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelNoUpdateKeyException() : base()
		{
			errorMessage = "IDS_LICENSE_NO_UPDATE_KEY";
		}
	}
	#endregion

	#region public class SentinelInvalidNumProductFound
	///<summary> More than two points product keys </summary>
	public class SentinelInvalidNumProductFound : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelInvalidNumProductFound() : base()
		{
			errorMessage = "IDS_LICENSE_INVALIDNUM_PRODUCT_FOUND";
		}
	}
	#endregion

	#region public class SentinelActivationDisableException
	/// <summary> Activation is disabled</summary>
	public class SentinelActivationDisableException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelActivationDisableException() : base()
		{
			errorMessage = "IDS_LICENSE_ACTIVATION_DISABLE";
		}
	}
	#endregion

	#region public class SentinelEmsOtherException
	/// <summary> EMS Other Except</summary>
	public class SentinelEmsOtherException : SentinelEmsException
	{
		/// <summary>Error Message</summary>
		public string errorMessage { get; set; }
		/// <summary> Constructor</summary>
		public SentinelEmsOtherException(HttpResponseMessage ret) : base()
		{
			// Formats the translated template with the status code. An enum is formatted by its
			// name, so a 500 reply inserts "InternalServerError".
			errorMessage = string.Format(TheGlobalization.Default.T("IDS_LICENSE_EMS_OTHER_ERROR"), ret.StatusCode);
		}
	}
	#endregion
}
