using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PastelItemListing.Tests
{
    public class Form1Tests
    {
        List<String> messages = new List<String>();

        /// <summary>
        /// Opens Form1 on an STA thread in a new working directory and runs the steps on it, as a
        /// user would. Each message box is read and closed. Returns the working directory.
        /// </summary>
        String Run(Action<Func<String, Control>> steps)
        {
            String dir = Path.Combine(Path.GetTempPath(), "lister-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (Form1 form = new Form1())
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        timer.Tick += delegate
                        {
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            {
                                messages.Add((String)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                                box.Close();
                            }
                        };
                        timer.Start();
                        form.Show();
                        Application.DoEvents();
                        steps(name => form.Controls.Find(name, true)[0]);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("Form1 failed", error);
            return dir;
        }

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
        public void EveryGoWithoutACustomerAsksForOne()
        {
            Run(find =>
            {
                foreach (String button in new[] { "btnGo", "btnExceptionReport", "btnWebsiteUpdate", "button1" })
                    Click(find, button);
            });
            Assert.Equal(Enumerable.Repeat("Please select a customer from the dropdown!", 4), messages);
        }
            [Fact]
        public void StockManualWritesOneHtmlListingPerCategory()
        {
            String dir = Run(find =>
            {
                Choose(find, "Norneno");
                Click(find, "btnGo");
            });
            Assert.Empty(messages);
            Assert.Equal(new[] { "Report-Packs.htm", "Report-Shirts.htm" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));

            // BOM items with their components directly under them: the Office Shirt is listed
            // under the Starter Pack only, and components never stand alone.
            List<String[]> packs = Rows(Path.Combine(dir, "Report-Packs.htm"));
            Assert.Equal(new[] { "Category", "Item Code", "Item Description", "Picture", "CPT", "JHB", "DBN" }, packs[1].Skip(1));
            Assert.Equal(new[] { "PACK1", "SHT02", "SHT01", "PACK2" }, packs.Skip(2).Select(r => r[2]));
            Assert.Equal(new[] { "Shirts", "SHT02", "Office Shirt", "", "40", "8", "0" }, packs[3].Skip(1));

            // Received - dispatched + adjusted, up to today: 50 - 20 - 5 in A15 and 6 in A17 for the
            // Golf Shirt. The blocked item is not listed and the 7th row starts a new page.
            List<String[]> shirts = Rows(Path.Combine(dir, "Report-Shirts.htm")).Skip(2).ToList();
            Assert.Equal(new[] { "SHT06", "SHT08", "SHT03", "SHT07", "SHT04", "SHT05", "SHT09" }, shirts.Select(r => r[2]));
            Assert.Equal(new[] { "25", "0", "6" }, shirts[2].Skip(5));
            Assert.Equal(new[] { "0", "10", "0" }, shirts[4].Skip(5));
            Assert.Equal(new[] { "SHT09" }, shirts.Where(r => r[0].Contains("pagebreak")).Select(r => r[2]));
        }

        [Fact]
        public void StockManualWithoutZeroQuantitiesDropsAllZeroRows()
        {
            String dir = Run(find =>
            {
                Choose(find, "Norneno");
                ((CheckBox)find("cbDisplayZero")).Checked = false;
                Click(find, "btnGo");
            });
            List<String[]> shirts = Rows(Path.Combine(dir, "Report-Shirts.htm")).Skip(2).ToList();
            Assert.Equal(6, shirts.Count);
            Assert.DoesNotContain(shirts, r => r[2] == "SHT09" || r[0].Contains("pagebreak"));
        }

        [Fact]
        public void StockManualForACustomerWithoutItemsSaysSo()
        {
            String dir = Run(find =>
            {
                Choose(find, "Tordavan");
                Click(find, "btnGo");
            });
            Assert.Equal(new[] { "No Inventory Items in Pastel Database to output to report" }, messages);
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
