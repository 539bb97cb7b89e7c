using System;
using System.Net;
using System.Text.RegularExpressions;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public abstract partial class HtmlHelper
{
    [GeneratedRegex("(>|$)(\\W|\\n|\\r)+<", RegexOptions.Multiline)]
    private static partial Regex RegexWhiteSpace();

    [GeneratedRegex("<.*?>", RegexOptions.Multiline)]
    private static partial Regex RegexStripFormat();

    [GeneratedRegex("<(br|BR)\\s{0,1}\\/{0,1}>", RegexOptions.Multiline)]
    private static partial Regex RegexLineBreak();

    [GeneratedRegex("\\r\\n?|\\n")]
    public static partial Regex RegexNewLineReplace();


    public static string HtmlToPlainText(string html)
    {
        if (string.IsNullOrWhiteSpace(html))
        {
            return string.Empty;
        }

        var tagWhiteSpaceRegex = RegexWhiteSpace();
        var stripFormattingRegex = RegexStripFormat();
        var lineBreakRegex = RegexLineBreak();

        var text = html;

        //Decode HTML
        text = WebUtility.HtmlDecode(text);

        // Replace tag whitespace and line breaks with a space.
        text = tagWhiteSpaceRegex.Replace(text, "$1 <");

        // Ermöglicht das entfernen von `<p>` ohne die Elemente `<br>` und `<br />` zu verlieren
        text = text.Replace("</p>", "</p><br/>");

        // Replace <br /> with line breaks
        text = lineBreakRegex.Replace(text, Environment.NewLine);

        // Strip formatting
        text = stripFormattingRegex.Replace(text, string.Empty);

        return text;
    }
}
