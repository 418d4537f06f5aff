/*
 * Parses feed XML into FeedItems: an Atom "feed" root takes its direct "entry" children, while an
 * "rss" or "RDF" root takes every "item" element at any depth. Elements and roots are matched by
 * local name only, so the RSS 1.0 and Atom namespaces need no handling. The Text, Attr and Join
 * helpers turn blank values into null, which lets each field fall through a chain of ?? choices.
 * Entries that end up with no usable Id are dropped.
 */
using System.Xml.Linq;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>Reads the entries of an RSS 2.0 or Atom document, in document order.</summary>
internal static class FeedParser
{
    /// <exception cref="FormatException">The document is neither RSS nor Atom.</exception>
    internal static List<FeedItem> Parse(string xml)
    {
        XDocument doc;
        try
        {
            doc = XDocument.Parse(xml);
        }
        catch (System.Xml.XmlException ex)
        {
            // Malformed XML is rethrown as FormatException, so callers catch a single exception
            // type for both bad XML and a non-feed root.
            throw new FormatException(ex.Message, ex);
        }
        var root = doc.Root!;
        var entries = root.Name.LocalName switch
        {
            "feed" => root.Elements().Where(e => e.Name.LocalName == "entry").Select(Atom),
            "rss" or "RDF" => root.Descendants().Where(e => e.Name.LocalName == "item").Select(Rss),
            _ => throw new FormatException("Not an RSS or Atom feed: <" + root.Name.LocalName + ">"),
        };
        // Id falls back from guid/id to Link to Title. Only an entry whose three values are all
        // blank after trimming is dropped.
        return entries.Where(i => i.Id.Length > 0).ToList();
    }

    private static FeedItem Rss(XElement e)
    {
        var enclosure = Child(e, "enclosure");
        var link = Text(e, "link");
        var item = new FeedItem
        {
            Title = Text(e, "title") ?? string.Empty,
            Link = Attr(enclosure, "url") ?? link,
            Categories = Join(e.Elements().Where(c => c.Name.LocalName == "category").Select(c => c.Value.Trim())),
            Size = long.TryParse(Attr(enclosure, "length"), out var size) ? size : 0,
        };
        item.Id = Text(e, "guid") ?? item.Link ?? item.Title;
        return item;
    }

    private static FeedItem Atom(XElement e)
    {
        var links = e.Elements().Where(c => c.Name.LocalName == "link").ToList();
        var enclosure = links.FirstOrDefault(l => Attr(l, "rel") == "enclosure");
        // The page link is a link with no rel or with rel "alternate". It is used only when there
        // is no enclosure href.
        var page = links.FirstOrDefault(l => Attr(l, "rel") is null or "alternate");
        var item = new FeedItem
        {
            Title = Text(e, "title") ?? string.Empty,
            Link = Attr(enclosure, "href") ?? Attr(page, "href"),
            Categories = Join(e.Elements().Where(c => c.Name.LocalName == "category")
                .Select(c => Attr(c, "label") ?? Attr(c, "term") ?? string.Empty)),
            Size = long.TryParse(Attr(enclosure, "length"), out var size) ? size : 0,
        };
        item.Id = Text(e, "id") ?? item.Link ?? item.Title;
        return item;
    }

    private static XElement? Child(XElement e, string name) => e.Elements().FirstOrDefault(c => c.Name.LocalName == name);

    private static string? Text(XElement e, string name) =>
        Child(e, name)?.Value.Trim() is { Length: > 0 } text ? text : null;

    private static string? Attr(XElement? e, string name) =>
        e?.Attribute(name)?.Value.Trim() is { Length: > 0 } value ? value : null;

    /// <summary>
    /// Joins the non-empty parts, giving null when none remain. For example, "", "news", "tv"
    /// becomes "news, tv".
    /// </summary>
    private static string? Join(IEnumerable<string> parts) =>
        string.Join(", ", parts.Where(p => p.Length > 0)) is { Length: > 0 } joined ? joined : null;
}
