using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

/// <summary>
/// Uses the running site as a browser would: signs in through the sign-in stand-in, keeps the
/// session cookie and posts the triggers page back with the fields a browser sends.
/// </summary>
public class Browser
{
    readonly HttpClient objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    readonly string strPageUrl;
    public string Html;

    public Browser(string strUserId, string strTrigger = "NAV", bool blnAdmin = false)
    {
        string strApp = "http://127.0.0.1:8080/" + (blnAdmin ? "admin/" : "");
        strPageUrl = strApp + "frmMFTriggers.aspx?TriggerVal=" + strTrigger;
        Html = objClient.GetStringAsync(strApp + "stubs/SignIn.aspx?UserId=" + strUserId + "&TriggerVal=" + strTrigger).Result;
    }

    /// <summary>
    /// Posts the form back with the given fields changed ("name=value"): a button's name clicks
    /// it, __EVENTTARGET (and __EVENTARGUMENT) raise an auto-postback or a pager link.
    /// </summary>
    public void Post(params string[] arrChanges)
    {
        Dictionary<string, string> dicFields = Fields();
        dicFields["__EVENTTARGET"] = dicFields["__EVENTARGUMENT"] = "";
        foreach (string strChange in arrChanges)
        {
            dicFields[strChange.Split('=')[0]] = strChange.Substring(strChange.IndexOf('=') + 1);
        }
        Html = objClient.PostAsync(strPageUrl, new FormUrlEncodedContent(dicFields)).Result.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// The form's fields as a browser would send them: inputs, checked radio buttons and each
    /// drop-down's selected entry.
    /// </summary>
    public Dictionary<string, string> Fields()
    {
        Dictionary<string, string> dicFields = new Dictionary<string, string>();
        foreach (Match objInput in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            Dictionary<string, string> dicAttributes = Regex.Matches(objInput.Groups[1].Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => Decode(m.Groups[2].Value));
            string strType = dicAttributes.ContainsKey("type") ? dicAttributes["type"] : "text";
            if (dicAttributes.ContainsKey("name") && strType != "submit" && (strType != "radio" || dicAttributes.ContainsKey("checked")))
            {
                dicFields[dicAttributes["name"]] = dicAttributes.ContainsKey("value") ? dicAttributes["value"] : "";
            }
        }
        foreach (Match objSelect in Regex.Matches(Html, "<select name=\"([^\"]*)\"(?! disabled)[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            Match objSelected = Regex.Match(objSelect.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!objSelected.Success)
            {
                objSelected = Regex.Match(objSelect.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            }
            dicFields[Decode(objSelect.Groups[1].Value)] = Decode(objSelected.Groups[1].Value);
        }
        return dicFields;
    }

    /// <summary>
    /// The values of a drop-down's entries.
    /// </summary>
    public string[] Options(string strSelect)
    {
        return Regex.Matches(Select(strSelect), "<option[^>]*value=\"([^\"]*)\"").Cast<Match>().Select(m => Decode(m.Groups[1].Value)).ToArray();
    }

    string Select(string strSelect)
    {
        return Regex.Match(Html, "<select name=\"" + Regex.Escape(strSelect) + "\"([^>]*>.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
    }

    /// <summary>
    /// A grid's data rows (not the header or the pager), each as its cells' HTML.
    /// </summary>
    public List<string[]> Rows(string strGrid)
    {
        string strTable = Regex.Match(Html, "id=\"" + strGrid + "\".*?</div>", RegexOptions.Singleline).Value;
        return Regex.Matches(strTable, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
            .Where(m => !m.Value.Contains("<th") && !m.Value.Contains("colspan"))
            .Select(m => Regex.Matches(m.Value, "<td[^>]*>.*?</td>", RegexOptions.Singleline).Cast<Match>().Select(c => c.Value).ToArray()).ToList();
    }

    /// <summary>
    /// The arguments of the PopulateScripInOE call in a cell's Trigger link.
    /// </summary>
    public static string Trigger(string strCell)
    {
        return Decode(Regex.Match(strCell, "PopulateScripInOE\\((.*?)\\);").Groups[1].Value);
    }

    public static string Decode(string strHtml)
    {
        return WebUtility.HtmlDecode(strHtml);
    }
}
