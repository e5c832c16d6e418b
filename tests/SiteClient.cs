/*
 * Drives the running site over HTTP as a browser would, for the tests. SiteClient keeps one cookie
 * container, so the session that Login opens carries into every later Get and PostBack on the same
 * client. Each answer becomes a SitePage, and Fields rebuilds from its HTML the form a browser
 * would post. PostBack then sends that form back with the event target, the changed fields and the
 * clicked button added. Db opens a fresh MySQL connection for each scalar query it runs against
 * the demo database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

namespace TimeAttendance.Tests;

/// <summary>One answer of the site: status, redirect, HTML and the form's fields as the browser would post them.</summary>
public sealed class SitePage
{
    public HttpStatusCode Status;
    public string Location;
    public string Html;
    public byte[] Bytes;
    public string ContentType;
    public string FileName;
    /// <summary>
    /// The path this page was requested with. PostBack posts the form back to this path, so the
    /// post never goes to a redirect's Location.
    /// </summary>
    public string Path;

    public Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
        {
            string type = Attr(input.Value, "type") ?? "text";
            string name = Attr(input.Value, "name");
            // Buttons are left out because a browser posts only the one that was clicked, and
            // PostBack adds that one. Unchecked checkboxes and radios are left out too, though the
            // test is only whether the tag text contains "checked".
            if (name == null || type is "submit" or "image" or "button" || (type is "checkbox" or "radio" && !input.Value.Contains("checked")))
                continue;
            fields[name] = Attr(input.Value, "value") ?? "";
        }
        foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            Match option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected=\"selected\"[^>]*value=\"([^\"]*)\"");
            // With no option marked selected, a browser posts the first option, so this falls back
            // to it. The selected pattern only matches when selected comes before value in the
            // tag.
            if (!option.Success) option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            if (option.Success) fields[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        return fields;
    }

    /// <summary>The text of the element with the id, tags stripped.</summary>
    public string Text(string id)
    {
        // The lazy match stops at the first closing span, a, td, div or select tag. For example,
        // id="lblCountPresent">12</span> gives "12", but a div holding a span is cut at the span's
        // end.
        Match m = Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</(span|a|td|div|select)>", RegexOptions.Singleline);
        Assert.True(m.Success, "no element " + id);
        return WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim();
    }

    /// <summary>The postback name of the link that wraps the element with the id.</summary>
    public string LinkAround(string id)
    {
        // This matches a LinkButton whose href calls __doPostBack with an empty argument and whose
        // span with the id follows right after the opening tag.
        Match m = Regex.Match(Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*><span id=\"" + id + "\"");
        Assert.True(m.Success, "no link around " + id);
        return m.Groups[1].Value;
    }

    /// <summary>The posted name of the field whose name ends with the suffix.</summary>
    public string FieldName(string suffix)
    {
        // When several names end with the suffix, the first one in the page wins.
        Match m = Regex.Match(Html, "name=\"([^\"]*" + Regex.Escape(suffix) + ")\"");
        Assert.True(m.Success, "no field " + suffix);
        return m.Groups[1].Value;
    }

    public bool Has(string id) => Html.Contains("id=\"" + id + "\"");

    /// <summary>The texts of the alert() calls the page carries.</summary>
    public List<string> Alerts() => Regex.Matches(Html, @"alert\('((?:[^'\\]|\\.)*)'\)").Select(m => Regex.Unescape(m.Groups[1].Value)).ToList();

    /// <summary>The name that posts back the link or button whose id ends with the suffix (from its __doPostBack call or name).</summary>
    public string PostBackName(string idSuffix)
    {
        // The optional _-?\d+ group lets the suffix match ids that carry a trailing index, such as
        // _0 or _-1.
        Match link = Regex.Match(Html, "id=\"([^\"]*" + Regex.Escape(idSuffix) + ")(_-?\\d+)?\"[^>]*href=\"javascript:__doPostBack\\(&#39;(?<name>[^&]+)&#39;");
        if (link.Success) return link.Groups["name"].Value;
        // The fallback is a button's name attribute, and it only matches when name comes before id
        // in the tag.
        Match named = Regex.Match(Html, "name=\"(?<name>[^\"]*)\"[^>]*id=\"[^\"]*" + Regex.Escape(idSuffix) + "(_-?\\d+)?\"");
        Assert.True(named.Success, "no control " + idSuffix);
        return named.Groups["name"].Value;
    }

    private static string Attr(string tag, string name)
    {
        // The leading whitespace keeps the name from matching the tail of a longer attribute name.
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}

/// <summary>A browser session on the running site: cookies, GET, and postbacks of a page's form.</summary>
public sealed class SiteClient
{
    public static readonly Uri BaseUri = new(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8081/");
    /// <summary>
    /// Redirects are not followed, so a test sees the 302 and its Location itself.
    /// </summary>
    private readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = BaseUri };

    public SitePage Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path), path);

    /// <summary>Posts the page's form back: the event target (a LinkButton's name) or a button, with changed fields.</summary>
    public SitePage PostBack(SitePage page, string eventTarget = "", Dictionary<string, string> changes = null, string button = null, bool image = false, string eventArgument = "")
    {
        var fields = page.Fields();
        fields["__EVENTTARGET"] = eventTarget;
        fields["__EVENTARGUMENT"] = eventArgument;
        foreach (var change in changes ?? new()) fields[change.Key] = change.Value;
        // An image button posts its click coordinates as name.x and name.y instead of its name.
        if (button != null && image) { fields[button + ".x"] = "5"; fields[button + ".y"] = "5"; }
        else if (button != null) fields[button] = "x";
        var request = new HttpRequestMessage(HttpMethod.Post, page.Path) { Content = new FormUrlEncodedContent(fields) };
        return Send(request, page.Path);
    }

    public static SiteClient Login(string user, string password)
    {
        var client = new SiteClient();
        SitePage index = client.Get("Index.aspx");
        // A good login answers 302 Found. A failed one comes back as a page, and the assertion
        // fails.
        SitePage answer = client.PostBack(index, changes: new() { ["txtUserId"] = user, ["txtPassword"] = password }, button: "btnLogin");
        Assert.Equal(HttpStatusCode.Found, answer.Status);
        return client;
    }

    private SitePage Send(HttpRequestMessage request, string path)
    {
        HttpResponseMessage response = http.Send(request);
        // Html is decoded from the same bytes even for a file download. Bytes keeps the raw
        // content for those downloads.
        byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;
        return new SitePage
        {
            Status = response.StatusCode,
            Location = response.Headers.Location?.OriginalString,
            Bytes = bytes,
            Html = System.Text.Encoding.UTF8.GetString(bytes),
            ContentType = response.Content.Headers.ContentType?.MediaType,
            FileName = response.Content.Headers.ContentDisposition?.FileName?.Trim('"'),
            Path = path,
        };
    }
}

/// <summary>Reads and resets the demo database as the site's own user sees it.</summary>
public static class Db
{
    private const string Connection = "Server=127.0.0.1;Port=3306;Database=timeattendance;User ID=ta_site;Password=ta_site;";

    public static object Scalar(string sql, params (string Name, object Value)[] parameters)
    {
        using var connection = new MySqlConnection(Connection);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        // The names must match the placeholders in sql, for example "@id".
        foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
        return command.ExecuteScalar();
    }
}
