// Stand-in for the ABCpdf8 HTML to PDF renderer, which cannot be had here. It holds only the
// members the item lister calls. The HTML is laid out as plain text lines, one line a table row,
// and saved as a small uncompressed PDF in a standard font. No licence key is accepted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace WebSupergoo.ABCpdf8
{
    public enum EngineType
    {
        MSHtml
    }

    public static class XSettings
    {
        /// <summary>Installs nothing: the stand-in answers false for every key.</summary>
        public static bool InstallSystemLicense(String license)
        {
            return false;
        }
    }

    public class XHtmlOptions
    {
        public EngineType Engine { get; set; }
        public int Timeout { get; set; }
        public int RetryCount { get; set; }
    }

    public class XColor
    {
        public String String { get; set; }
    }

    /// <summary>A rectangle as "left bottom right top" in points.</summary>
    public class XRect
    {
        internal double Left = 0, Bottom = 0, Right = 612, Top = 792;

        public void Inset(double x, double y)
        {
            Left += x; Right -= x; Bottom += y; Top -= y;
        }

        public String String
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", Left, Bottom, Right, Top); }
            set
            {
                String[] v = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Left = Double.Parse(v[0], CultureInfo.InvariantCulture);
                Bottom = Double.Parse(v[1], CultureInfo.InvariantCulture);
                Right = Double.Parse(v[2], CultureInfo.InvariantCulture);
                Top = Double.Parse(v[3], CultureInfo.InvariantCulture);
            }
        }
    }

    public class Doc
    {
        const double LineHeight = 12, TextSize = 9;

        // Each page's texts as x, y, font size and text.
        readonly List<List<Tuple<double, double, double, String>>> pages = new List<List<Tuple<double, double, double, String>>> { new List<Tuple<double, double, double, String>>() };
        // Parts of a chain still to be placed, by the chain's id.
        readonly Dictionary<int, Queue<List<String>>> chains = new Dictionary<int, Queue<List<String>>>();

        public XRect Rect { get; } = new XRect();
        public XHtmlOptions HtmlOptions { get; } = new XHtmlOptions();
        public XColor Color { get; } = new XColor();
        public double HPos { get; set; }
        public double VPos { get; set; }
        public int Font { get; set; }
        public double FontSize { get; set; } = 10;
        public int PageNumber { get; set; } = 1;

        /// <summary>The current page's id, which here is its number.</summary>
        public int Page
        {
            get { return PageNumber; }
            set { PageNumber = value; }
        }

        public int PageCount
        {
            get { return pages.Count; }
        }

        public int AddFont(String name)
        {
            return 1;
        }

        public int AddPage()
        {
            pages.Add(new List<Tuple<double, double, double, String>>());
            return pages.Count;
        }

        /// <summary>
        /// Lays out the HTML as lines, one a table row with its cells' text side by side. A row of
        /// class pagebreak starts a new part. The first part goes on the current page.
        /// </summary>
        public int AddImageHtml(String html)
        {
            Queue<List<String>> parts = new Queue<List<String>>();
            List<String> part = new List<String>();
            foreach (Match row in Regex.Matches(html, "<tr([^>]*)>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                if (row.Groups[1].Value.Contains("pagebreak") && part.Count > 0)
                {
                    parts.Enqueue(part);
                    part = new List<String>();
                }
                List<String> cells = new List<String>();
                foreach (Match cell in Regex.Matches(row.Groups[2].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                    cells.Add(WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim());
                part.Add(String.Join("   ", cells));
            }
            parts.Enqueue(part);
            int id = chains.Count + 1;
            chains[id] = parts;
            return AddImageToChain(id);
        }

        public bool Chainable(int id)
        {
            return chains[id].Count > 0;
        }

        /// <summary>Puts the chain's next part on the current page and returns the new id.</summary>
        public int AddImageToChain(int id)
        {
            double y = Rect.Top - LineHeight;
            foreach (String line in chains[id].Dequeue())
            {
                pages[PageNumber - 1].Add(Tuple.Create(Rect.Left, y, TextSize, line));
                y -= LineHeight;
            }
            int newId = chains.Count + 1;
            chains[newId] = chains[id];
            return newId;
        }

        /// <summary>Writes the text on the current page inside Rect, placed by HPos and VPos.</summary>
        public void AddText(String text)
        {
            double width = text.Length * FontSize * 0.5;
            double x = Rect.Left + (Rect.Right - Rect.Left - width) * HPos;
            double y = Rect.Top - FontSize - (Rect.Top - Rect.Bottom - FontSize) * VPos;
            pages[PageNumber - 1].Add(Tuple.Create(x, y, FontSize, text));
        }

        public void Flatten()
        {
        }

        public void Save(String path)
        {
            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its contents per page. The
            // file is written in code page 1252, one byte a character, so lengths and offsets are
            // counted in characters.
            List<String> objects = new List<String>();
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
                kids.Append((4 + 2 * i) + " 0 R ");
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                StringBuilder content = new StringBuilder();
                foreach (var t in page)
                    content.Append(String.Format(CultureInfo.InvariantCulture, "BT /F1 {2} Tf {0:0.##} {1:0.##} Td ({3}) Tj ET\n",
                        t.Item1, t.Item2, t.Item3, t.Item4.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")));
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
            }

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            File.WriteAllBytes(path, Encoding.GetEncoding(1252).GetBytes(pdf.ToString()));
        }
    }
}
