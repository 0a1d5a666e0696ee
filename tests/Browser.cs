/*
 * Drives the page over HTTP the way a browser would. All requests from one instance share one
 * cookie container, so they join the same session. The constructor fetches the page with a GET.
 * Each Press then rebuilds the form from the input tags of the last page returned, posts it, and
 * keeps the reply as the new page. Value, Enabled and Message therefore always read the latest
 * response.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// Opens the page and posts its form back as a browser does: hidden fields, text boxes and the pressed button.
/// </summary>
public class Browser
{
	private CookieContainer cookies = new CookieContainer();
	private string page;

	public Browser()
	{
		page = Send(null);
	}

	public void Press(string button, params string[] namesAndValues)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		// Submit inputs are left out so that only the button named in this call reaches the
		// server, which is how the page can tell which one was pressed.
		foreach (Dictionary<string, string> input in Inputs())
			if (input["type"] != "submit")
				form[input["name"]] = input["value"];
		for (int i = 0; i < namesAndValues.Length; i += 2)
			form[namesAndValues[i]] = namesAndValues[i + 1];
		form[button] = "";
		StringBuilder body = new StringBuilder();
		// Keys and values are URL-encoded, so a URL typed into a field travels as one value. Each
		// pair ends with an ampersand, so the body has one trailing separator.
		foreach (KeyValuePair<string, string> field in form)
			body.Append(HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value) + "&");
		page = Send(body.ToString());
	}

	public string Value(string name)
	{
		return Input(name)["value"];
	}

	public bool Enabled(string name)
	{
		// A field counts as disabled whenever its tag has a disabled attribute, whatever that
		// attribute's value is.
		return !Input(name).ContainsKey("disabled");
	}

	public string Message
	{
		// Takes the text of the first lblException span, even across line breaks, and decodes its
		// entities. With no such span the group is empty and Message is the empty string.
		get { return HttpUtility.HtmlDecode(Regex.Match(page, "<span id=\"lblException\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value); }
	}

	/// <summary>
	/// The first input with that name wins, and an unknown name throws KeyNotFoundException.
	/// </summary>
	private Dictionary<string, string> Input(string name)
	{
		foreach (Dictionary<string, string> input in Inputs())
			if (input["name"] == name)
				return input;
		throw new KeyNotFoundException(name);
	}

	private List<Dictionary<string, string>> Inputs()
	{
		List<Dictionary<string, string>> inputs = new List<Dictionary<string, string>>();
		// Reads only attributes written as name="value" with double quotes. An input without a
		// value attribute keeps the empty value set first, so an empty text box reads as "".
		foreach (Match tag in Regex.Matches(page, "<input [^>]*>"))
		{
			Dictionary<string, string> input = new Dictionary<string, string>();
			input["value"] = "";
			foreach (Match attribute in Regex.Matches(tag.Value, "(\\w+)=\"([^\"]*)\""))
				input[attribute.Groups[1].Value] = HttpUtility.HtmlDecode(attribute.Groups[2].Value);
			inputs.Add(input);
		}
		return inputs;
	}

	private string Send(string form)
	{
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Host.PAGE_URL);
		request.CookieContainer = cookies;
		// With no form the request stays a GET, which the constructor relies on. Otherwise the
		// fields go to the same page as a URL-encoded POST.
		if (form != null)
		{
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
				writer.Write(form);
		}
		using (WebResponse response = request.GetResponse())
		using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			return reader.ReadToEnd();
	}
}
