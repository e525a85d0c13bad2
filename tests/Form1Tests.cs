/*
 * UI tests that drive Form1 on its own STA thread by setting controls and clicking buttons as a
 * user would. They then check three things: the message-box texts a timer collected, the report
 * files written into a fresh working directory, and the lines the upload service appended to the
 * log named by UPLOAD_LOG. Printed wraps Run to slice that log around the steps. Rows and PdfPages
 * turn HTML and PDF reports into comparable text. Test parallelisation is off because the tests
 * share the process's current directory, Application.OpenForms and the service's per-site state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PastelItemListing.WebsiteUpload;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PastelItemListing.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this list starts empty every time.
        /// The timer fills it on the form thread, and the test reads it after Join.
        /// </summary>
        List<String> messages = new List<String>();
        /// <summary>
        /// Set by Run, so it holds the directory of the test's most recent Run.
        /// </summary>
        String dir;

        /// <summary>
        /// Opens Form1 on an STA thread in a new working directory and runs the steps on it, as a
        /// user would. Each message box is read and closed.
        /// </summary>
        void Run(Action<Func<String, Control>> steps)
        {
            // The "N" format gives 32 hex digits without hyphens, so every run writes into a
            // directory of its own.
            dir = Path.Combine(Path.GetTempPath(), "lister-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The report assertions look for files in dir, so the form's relative file paths must
            // resolve there.
            Environment.CurrentDirectory = dir;
            // An exception on the form thread would not fail the test by itself. It is kept here
            // and rethrown on the test thread after Join.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The using blocks dispose the form and the timer as soon as the steps return.
                    using (Form1 form = new Form1())
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        // The tick still fires while a modal message box runs its own loop, so a
                        // blocking box is closed and the step that raised it can return. This
                        // relies on each box being an open form of a type named MessageBoxForm
                        // whose text is in a private msgbox_text field. Otherwise GetField gives
                        // null and GetValue throws.
                        timer.Tick += delegate
                        {
                            // ToList copies the matches first, because Close removes forms from
                            // OpenForms while the loop is still going.
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            {
                                messages.Add((String)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                                box.Close();
                            }
                        };
                        timer.Start();
                        form.Show();
                        // Lets the form's start-up handlers and painting run before the first step
                        // touches a control.
                        Application.DoEvents();
                        // The search is recursive through nested containers. The [0] throws when
                        // no control has that name, which fails the test through error.
                        steps(name => form.Controls.Find(name, true)[0]);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            // WinForms needs a single-threaded apartment, and a new thread would otherwise default
            // to MTA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("Form1 failed", error);
        }

        /// <summary>The lines the upload service stand-in printed while the steps ran.</summary>
        String[] Printed(Action<Func<String, Control>> steps)
        {
            // UPLOAD_LOG must name the file the service writes to. When it is unset, ReadAllText
            // gets null and throws before the steps run.
            String log = Environment.GetEnvironmentVariable("UPLOAD_LOG");
            // The log is only appended to, so its length now is the offset of the first new
            // character. For example, if it held 120 characters before, Substring(120) is exactly
            // this run's output.
            int start = File.ReadAllText(log).Length;
            Run(steps);
            // Gives the service time to write its last lines to the file after the form's final
            // call.
            Thread.Sleep(500);
            // Empty entries are dropped, so the trailing newline of the last line adds no blank
            // element.
            return File.ReadAllText(log).Substring(start).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static UploadServiceSoapClient Service()
        {
            return new UploadServiceSoapClient();
        }

        /// <summary>
        /// Setting SelectedItem raises the same selection handling a user's choice would. The
        /// status label test depends on this.
        /// </summary>
        static void Choose(Func<String, Control> find, String customer)
        {
            ((ComboBox)find("cmbCustomer")).SelectedItem = customer;
        }

        static void Click(Func<String, Control> find, String button)
        {
            ((Button)find(button)).PerformClick();
        }

        /// <summary>The table rows of a report, each as its cells' text.</summary>
        static List<String[]> Rows(String file)
        {
            // Rows needs each row on one line, because '.' does not cross newlines without
            // Singleline. Element 0 of a row is the <tr> attribute text and the cells follow with
            // inner tags stripped. For example, <tr class="pagebreak"><td><b>SHT09</b></td></tr>
            // gives [ class="pagebreak", SHT09]. This is why cell n is at index n and the tests
            // use Skip(1).
            return Regex.Matches(File.ReadAllText(file), "<tr([^>]*)>(.*?)</tr>").Cast<Match>()
                .Select(row => new[] { row.Groups[1].Value }.Concat(Regex.Matches(row.Groups[2].Value, "<td[^>]*>(.*?)</td>").Cast<Match>()
                    .Select(cell => Regex.Replace(cell.Groups[1].Value, "<[^>]*>", ""))).ToArray()).ToList();
        }

        [Fact]
        public void StartShowsTheWindowWithTheEightCustomers()
        {
            String title = null;
            int customers = 0;
            Run(find =>
            {
                title = find("cmbCustomer").FindForm().Text;
                customers = ((ComboBox)find("cmbCustomer")).Items.Count;
            });
            Assert.Equal("Kestrel Consolidated Pastel Item Lister v1.3", title);
            Assert.Equal(8, customers);
            Assert.Empty(messages);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            bool closed = false;
            int open = -1;
            Run(find =>
            {
                Form form = find("btnExit").FindForm();
                // DoEvents processes the close. A count of 0 afterwards means no message box or
                // other form was left open either.
                Click(find, "btnExit");
                Application.DoEvents();
                closed = form.IsDisposed;
                open = Application.OpenForms.Count;
            });
            Assert.True(closed);
            Assert.Equal(0, open);
        }

        [Fact]
        public void EveryGoWithoutACustomerAsksForOne()
        {
            Run(find =>
            {
                // The one-customer prompt appears once for each button, in click order, because
                // each box is closed before the next click.
                foreach (String button in new[] { "btnGo", "btnExceptionReport", "btnWebsiteUpdate", "button1" })
                    Click(find, button);
            });
            Assert.Equal(Enumerable.Repeat("Please select a customer from the dropdown!", 4), messages);
        }

        [Fact]
        public void StockManualWritesOneHtmlListingPerCategory()
        {
            Run(find =>
            {
                Choose(find, "Norneno");
                Click(find, "btnGo");
            });
            Assert.Empty(messages);
            // One file is written per category, named from the category. No other file is written
            // into dir.
            Assert.Equal(new[] { "Report-Packs.htm", "Report-Shirts.htm" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));

            // BOM items with their components directly under them: the Office Shirt is listed
            // under the Starter Pack only, and components never stand alone.
            List<String[]> packs = Rows(Path.Combine(dir, "Report-Packs.htm"));
            // Row 0 comes before the header row, so the data rows start at index 2.
            Assert.Equal(new[] { "Category", "Item Code", "Item Description", "Picture", "CPT", "JHB", "DBN" }, packs[1].Skip(1));
            Assert.Equal(new[] { "PACK1", "SHT02", "SHT01", "PACK2" }, packs.Skip(2).Select(r => r[2]));
            // The listed component keeps its own category, Shirts, even inside the Packs report,
            // and it has an empty picture cell.
            Assert.Equal(new[] { "Shirts", "SHT02", "Office Shirt", "", "40", "8", "0" }, packs[3].Skip(1));

            // Received - dispatched + adjusted, up to today: 50 - 20 - 5 in A15 and 6 in A17 for the
            // Golf Shirt. The blocked item is not listed and the 7th row starts a new page.
            List<String[]> shirts = Rows(Path.Combine(dir, "Report-Shirts.htm")).Skip(2).ToList();
            Assert.Equal(new[] { "SHT06", "SHT08", "SHT03", "SHT07", "SHT04", "SHT05", "SHT09" }, shirts.Select(r => r[2]));
            // Skip(5) drops the attribute text and the first four cells, leaving the three depot
            // columns CPT, JHB and DBN.
            Assert.Equal(new[] { "25", "0", "6" }, shirts[2].Skip(5));
            Assert.Equal(new[] { "0", "10", "0" }, shirts[4].Skip(5));
            // Only the seventh data row carries the page-break class.
            Assert.Equal(new[] { "SHT09" }, shirts.Where(r => r[0].Contains("pagebreak")).Select(r => r[2]));
        }

        [Fact]
        public void StockManualWithoutZeroQuantitiesDropsAllZeroRows()
        {
            Run(find =>
            {
                Choose(find, "Norneno");
                ((CheckBox)find("cbDisplayZero")).Checked = false;
                Click(find, "btnGo");
            });
            List<String[]> shirts = Rows(Path.Combine(dir, "Report-Shirts.htm")).Skip(2).ToList();
            // With zero rows hidden only six remain, so no row reaches the seventh place that
            // would start a new page.
            Assert.Equal(6, shirts.Count);
            Assert.DoesNotContain(shirts, r => r[2] == "SHT09" || r[0].Contains("pagebreak"));
        }

        [Fact]
        public void StockManualWithPdfWritesOnePagedPdfPerCategory()
        {
            Run(find =>
            {
                Choose(find, "Norneno");
                ((CheckBox)find("cbPDF")).Checked = true;
                Click(find, "btnGo");
            });
            Assert.Empty(messages);
            Assert.Equal(new[] { "Report-Packs.pdf", "Report-Shirts.pdf" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
            String[] packs = PdfPages(Path.Combine(dir, "Report-Packs.pdf"));
            String[] shirts = PdfPages(Path.Combine(dir, "Report-Shirts.pdf"));
            Assert.Single(packs);
            // pdftotext -layout separates columns with runs of spaces, so any whitespace is
            // allowed between the cells.
            Assert.Matches(@"Starter Pack\s+5\s+0\s+0", packs[0]);
            Assert.Contains("Page 1 of 1", packs[0]);
            // Seven shirts: the 7th row starts the second page.
            Assert.Equal(2, shirts.Length);
            Assert.Matches(@"Golf Shirt\s+25\s+0\s+6", shirts[0]);
            Assert.Contains("Page 1 of 2", shirts[0]);
            Assert.Contains("Tennis Shirt", shirts[1]);
            Assert.DoesNotContain("Golf Shirt", shirts[1]);
            Assert.Contains("Page 2 of 2", shirts[1]);
        }

        static String[] PdfPages(String file)
        {
            // This needs pdftotext on the PATH. "-" sends the text to standard output, and the
            // quotes keep a path with spaces whole.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // The output is read fully before WaitForExit, because a child process can block on a
            // full pipe and then never exit.
            String text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            // pdftotext ends each page with a form feed, so the text after the last one is blank
            // and is dropped.
            return text.Split('\f').Where(page => page.Trim() != "").ToArray();
        }

        [Fact]
        public void ACustomerWithoutItemsIsToldSo()
        {
            String[] printed = Printed(find =>
            {
                Choose(find, "Tordavan");
                Click(find, "btnGo");
                Click(find, "btnWebsiteUpdate");
            });
            // The report's message comes before the upload's, as in click order.
            Assert.Equal(new[] { "No Inventory Items in Pastel Database to output to report", "No Items in Pastel Database to upload to website" }, messages);
            Assert.Empty(Directory.GetFiles(dir, "Report-*"));
            // Neither the clear nor the upload-started line is printed, so the upload stopped
            // before it changed the site.
            Assert.DoesNotContain(printed, line => line.Contains("cleared") || line.Contains("upload started"));
        }

        [Fact]
        public void ChoosingACustomerShowsItsSiteStatusAndChangeStatusFlipsIt()
        {
            // The service keeps its state between tests, so the test reads the current status
            // first and works from either starting value.
            bool before = Service().GetWebsiteStatus(1);
            String shown = null, changed = null;
            Color changedColor = Color.Empty;
            Run(find =>
            {
                Choose(find, "Norneno");
                shown = find("lblWebSiteStatusMsg").Text;
                Click(find, "button1");
                changed = find("lblWebSiteStatusMsg").Text;
                changedColor = find("lblWebSiteStatusMsg").ForeColor;
            });
            Assert.Equal(before ? "ACTIVE" : "INACTIVE", shown);
            Assert.Equal(!before, Service().GetWebsiteStatus(1));
            Assert.Equal(before ? "INACTIVE" : "ACTIVE", changed);
            // The colour follows the new status: green for ACTIVE and red for INACTIVE.
            Assert.Equal(before ? Color.Red : Color.Green, changedColor);
        }

        [Fact]
        public void UpdateWebsiteUploadsTheCustomersItemsAndCompletesInvoicedOrders()
        {
            bool enabled = false;
            String[] printed = Printed(find =>
            {
                Choose(find, "Velora");
                Click(find, "btnWebsiteUpdate");
                enabled = find("btnWebsiteUpdate").Enabled;
            });
            Assert.Empty(messages);
            // CPT 15, JHB 6 + 1 from the invoiced order's line, EC 3; booked CPT 2 and JHB 1. The
            // sample banner of the ZZ_ category is not uploaded.
            Assert.Equal(new[] { "site 2: upload started", "site 2: items cleared",
                "site 2: item SHT03 | Shirts | Golf Shirt | sht03.jpg | bom False | qty 15 7 0 3 | booked 2 1 0 0",
                "site 2: upload complete, 1 items", "site 2: order SO2001 completed" }, printed);
            // The upload flag is cleared again, so later uploads to this site are not blocked.
            Assert.False(Service().GetUploadStatus(2));
            // Only the invoiced order is completed, and the other order stays outstanding.
            Assert.Equal(new[] { "SO2002" }, Service().ListOutstandingOrders(2));
            Assert.True(enabled);
            // An update also writes the customer's exception report, without being asked.
            Assert.True(File.Exists(Path.Combine(dir, "ExceptionReport-VeloraUpload.htm")));
        }

        [Fact]
        public void VoltaroAndMelretraBothEndUpOnSiteThree()
        {
            String[] printed = Printed(find =>
            {
                Choose(find, "Voltaro");
                Click(find, "btnWebsiteUpdate");
            });
            Assert.Empty(messages);
            // The upload runs two passes into one site. The second pass neither prints a clear nor
            // removes the first pass's item, so the count goes from 1 to 2.
            Assert.Equal(new[] { "site 3: upload started", "site 3: items cleared",
                "site 3: item SHT05 | Shirts | Rugby Shirt | sht05.jpg | bom False | qty 7 0 0 0 | booked 2 0 0 0",
                "site 3: upload complete, 1 items", "site 3: upload started",
                "site 3: item SHT06 | Shirts | Denim Shirt | sht06.jpg | bom False | qty 9 0 0 0 | booked 0 0 0 0",
                "site 3: upload complete, 2 items" }, printed);
        }

        [Fact]
        public void ASiteBeingUploadedFromAnotherMachineIsLeftAlone()
        {
            // This marks the site busy, as another machine would. The pause lets the service's
            // "upload started" line reach the log before Printed records its starting offset.
            Service().SetUploadStatus(1);
            Thread.Sleep(500);
            String[] printed = Printed(find =>
            {
                Choose(find, "Norneno");
                Click(find, "btnWebsiteUpdate");
            });
            // The flag is read before UploadComplete resets it. The reset comes before the asserts
            // so that a failing assert does not leave the site blocked for later tests.
            bool stillSet = Service().GetUploadStatus(1);
            Service().UploadComplete(1);
            Assert.Equal("This client is currently being uploaded by another version of this program from another machine.  Please try again later.", messages.Single());
            Assert.True(stillSet);
            // "upload" matches both the started and the complete lines.
            Assert.DoesNotContain(printed, line => line.Contains("cleared") || line.Contains(": item ") || line.Contains("upload"));
        }

        [Fact]
        public void ExceptionReportListsEachDepotWhoseMasterQuantityDiffers()
        {
            bool updateEnabled = false, reportEnabled = false;
            String[] printed = Printed(find =>
            {
                Choose(find, "Norneno");
                Click(find, "btnExceptionReport");
                updateEnabled = find("btnWebsiteUpdate").Enabled;
                reportEnabled = find("btnExceptionReport").Enabled;
            });
            Assert.Empty(messages);
            // Nothing is printed, so the exception report made no call to the service that changes
            // a site's state.
            Assert.Empty(printed);
            List<String[]> rows = Rows(Path.Combine(dir, "ExceptionReport-NornenoUpload.htm")).Skip(2).ToList();
            // The report has a single row: one depot of one item.
            Assert.Equal(new[] { "SHT05", "Rugby Shirt", "DBN (A17)", "7", "9" }, rows.Single().Skip(1));
            Assert.True(updateEnabled);
            Assert.True(reportEnabled);
        }
    }
}
