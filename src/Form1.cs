/*
 * Builds stock reports from an ODBC inventory database for the customer picked in the dropdown,
 * and pushes per-depot quantities to a SOAP upload service. The listing path (ProcessCategories,
 * ProcessItem, GetQty) writes one HTML or ABCpdf-rendered PDF report per category and opens each
 * one. The website path (ProcessWebsiteAll, ProcessWebItem, GetQty, GetPastelMasterQty) uploads
 * each item and writes a mismatch report. Per-customer switch tables turn the customer name into
 * store codes, SQL filters, column headers and a web customer ID; unknown names get empty strings
 * or 0. The runs share the form fields sb, BOMLines, Itemcounter and wsu, so they must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebSupergoo.ABCpdf8;
using PastelItemListing.WebsiteUpload;

namespace PastelItemListing
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Item codes already written as components of some BOM during the current listing run.
        /// ProcessItem checks it before listing a component, so a component found under several
        /// BOMs appears only under the first BOM reached. Both run methods reset it at the start of
        /// a run.
        /// </summary>
        List<string> BOMLines;

        // sb must be a global variable so we can append additional lines from the Product Exception Report when processing the website upload
        StringBuilder sb;

        // Counter to keep track of how many items are output per page in the Product Item Listing
        int Itemcounter;

        /// <summary>
        /// Web service client shared by the upload, completed-orders and status methods.
        /// ProcessWebsiteAll and ProcessCompletedOrders close any existing client and make a new
        /// one. CheckWebsiteStatus and button1_Click make a new one only when the field is null or
        /// its State is Closed.
        /// </summary>
        UploadServiceSoapClient wsu;

        /// <summary>
        /// Last active/inactive value that CheckWebsiteStatus read from the service. button1_Click
        /// refreshes it just before reading it, so the toggle works from the server's current value
        /// and not from an old one.
        /// </summary>
        bool websiteStatus;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ends the message loop for the whole application, not only this form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Starts the category listing for the selected customer. The stored name text is passed
        /// on, so every lookup below depends on it matching one of the switch cases, ignoring case.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while nothing is chosen. Without a name, every lookup would
            // return empty values.
            if (cmbCustomer.SelectedIndex > -1)
            {
                // Resets the bar. ProcessCategories then sets Maximum from the item count and adds
                // one Step per main-query row.
                progressBar1.Value = 0;
                ProcessCategories(cmbCustomer.SelectedItem.ToString());
            }
            else
            {
                MessageBox.Show("Please select a customer from the dropdown!");
            }
        }

        /// <summary>
        /// Runs a count query to size the progress bar, then a second query with the same filter,
        /// sorted by category and description. Each time the category changes, the finished buffer
        /// for the previous category is saved and opened, and a new buffer with the table header is
        /// started. The last category is saved after the loop ends. Rows are limited to unblocked
        /// items that have history lines at one of the customer's stores and are not a component in
        /// any BOM; such components appear only through ProcessItem's BOM expansion.
        /// </summary>
        private void ProcessCategories(String customer)
        {
            label1.Text = "Processing Items, Please Wait...";

            // Starts a fresh list, so components written in an earlier run can be listed again in
            // this one.
            BOMLines = new List<String>();

            // The DSN name comes from app settings. The finally block closes and disposes this
            // connection whether the run succeeds or throws.
            OdbcConnection objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());

            // Application.DoEvents is pumped during the loop, so a second click could otherwise
            // start a second run that would share sb and BOMLines with this one. The finally block
            // re-enables the button.
            btnGo.Enabled = false;

            try
            {
                // First set the progress bar limit.  Get a count of the number of items.
                OdbcCommand objCommandCount = new OdbcCommand("SELECT Count(*) as \"Count\" FROM Inventory as I LEFT OUTER JOIN InventoryCategory as IC on I.Category = IC.ICCode " +
                                                              "LEFT OUTER JOIN BOMHeader B ON I.ItemCode = B.BOMCode " +
                                                              "WHERE I.Blocked = 0 and exists (SELECT * From HistoryLines H where H.ItemCode = I.ItemCode and (" + GetPastelDepots(customer) + ")) and not exists (select * from BOMLines BI Where Bi.ItemCode = I.ItemCode)", objConnection);
                // CommandTimeout is in seconds, so each query may run up to four minutes before it
                // fails into the catch below.
                objCommandCount.CommandTimeout = 240;
                objConnection.Open();

                OdbcDataReader objReaderCount = objCommandCount.ExecuteReader();
                bool bRecs = false;

                // bRecs stays false unless the count is positive. A customer with no matching
                // items gets the message in the else branch, and no empty report is written.
                if (objReaderCount.HasRows)
                {
                    progressBar1.Maximum = Convert.ToInt32(objReaderCount["Count"].ToString());
                    bRecs = progressBar1.Maximum > 0;
                }
                objReaderCount.Close();
                // Itemcounter drives the page break every sixth row in ProcessItem. It is also
                // reset each time a new category table starts.
                Itemcounter = 0;

                if (bRecs)
                {

                    OdbcCommand objCommand = new OdbcCommand("SELECT IC.ICDesc,I.ItemCode,I.Description,I.Picture,B.BomCode FROM Inventory as I LEFT OUTER JOIN InventoryCategory as IC on I.Category = IC.ICCode " +
                                                              "LEFT OUTER JOIN BOMHeader B ON I.ItemCode = B.BOMCode " +
                                                              "WHERE I.Blocked = 0 and exists (SELECT * From HistoryLines H where H.ItemCode = I.ItemCode and (" + GetPastelDepots(customer) + ")) and not exists (select * from BOMLines BI Where Bi.ItemCode = I.ItemCode) " +
                                                              "order by IC.ICDesc, I.Description", objConnection);
                    objCommand.CommandTimeout = 240;
                    OdbcDataReader objReader = objCommand.ExecuteReader();

                    // sPrevCategory marks the category whose rows are in sb. counter counts the
                    // categories started so far; a value of 0 means no buffer exists yet to save.
                    string sPrevCategory = "";
                    string sCategory = "";
                    int counter = 0;
                    string strFileName = "";
                    while (objReader.Read())
                    {
                        sCategory = objReader["ICDesc"].ToString();
                        // Because rows arrive ordered by ICDesc, each category forms one unbroken
                        // run of rows. A change of value therefore means the previous category's
                        // table is complete.
                        if (sPrevCategory != sCategory)
                        {


                            // For the first category there is no previous buffer, so only the new
                            // header is written.
                            if (counter != 0)
                            {

                                if (cbPDF.Checked)
                                {
                                    // A new ABCpdf Doc is built for each category. Its HTML engine
                                    // is set to MSHtml with a 300000 ms render timeout and up to 3
                                    // retries.
                                    Doc theDoc = new Doc();
                                    // Shrinks the drawing rectangle by 5 points on the left and
                                    // right and 10 points on the top and bottom, which gives the
                                    // rendered HTML a margin.
                                    theDoc.Rect.Inset(5, 10);
                                    theDoc.HtmlOptions.Engine = EngineType.MSHtml;
                                    theDoc.HtmlOptions.Timeout = 300000;
                                    theDoc.HtmlOptions.RetryCount = 3;
                                    // AddImageHtml renders only as much HTML as fits on the
                                    // current page. The loop then adds pages while Chainable
                                    // reports content left over, and continues the same render
                                    // chain on each new page. For example, HTML needing three
                                    // pages runs the loop body twice and leaves PageCount at 3.
                                    int theID = theDoc.AddImageHtml(sb.ToString());
                                    while (true)
                                    {
                                        if (!theDoc.Chainable(theID))
                                            break;
                                        theDoc.Page = theDoc.AddPage();
                                        theID = theDoc.AddImageToChain(theID);
                                    }
                                    // The footer box is given in ABCpdf's left, bottom, right and
                                    // top points, so it is a 400-by-20-point strip near the page
                                    // bottom. HPos 0.5 centres the text across it and VPos 1.0
                                    // aligns it to the top of the box.
                                    theDoc.Rect.String = "100 10 500 30";
                                    theDoc.HPos = 0.5;
                                    theDoc.VPos = 1.0;
                                    theDoc.Color.String = "0 0 0";
                                    theDoc.Font = theDoc.AddFont("Arial");
                                    theDoc.FontSize = 8;
                                    // Stamps "Page i of N" on every page. This happens after the
                                    // chaining loop, so PageCount is already final; a three-page
                                    // report gets "Page 1 of 3" through "Page 3 of 3".
                                    for (int i = 1; i <= theDoc.PageCount; i++)
                                    {
                                        theDoc.PageNumber = i;
                                        theDoc.AddText("Page " + i + " of " + theDoc.PageCount);
                                    }
                                    // Flattens each page in a second pass, after every footer is
                                    // in place. This merges the added text into the page content.
                                    for (int i = 1; i <= theDoc.PageCount; i++)
                                    {
                                        theDoc.PageNumber = i;
                                        theDoc.Flatten();
                                    }
                                    // Uses sPrevCategory because sCategory already holds the new
                                    // category's name. Slashes become hyphens so the name cannot
                                    // point into a folder; "Shirts/Tops" becomes
                                    // "Report-Shirts-Tops.pdf". The path is relative, so the file
                                    // lands in the current working directory.
                                    strFileName = "Report-" + sPrevCategory + ".pdf";
                                    strFileName = strFileName.Replace("/", "-");
                                    theDoc.Save(strFileName);
                                }
                                else
                                {
                                    // The HTML branch writes the same buffer unchanged. The false
                                    // argument overwrites any file left by an earlier run instead
                                    // of appending to it.
                                    strFileName = "Report-" + sPrevCategory + ".htm";
                                    strFileName = strFileName.Replace("/", "-");
                                    StreamWriter outfile = new StreamWriter(strFileName, false);
                                    outfile.Write(sb.ToString());
                                    outfile.Close();
                                }

                                // Each finished report is opened with the default viewer through
                                // OpenReport. The UI thread then sleeps five seconds before it
                                // reads the next category.
                                Process p = new Process();
                                p.StartInfo.FileName = strFileName;
                                p.EnableRaisingEvents = false;
                                OpenReport(p);
                                Thread.Sleep(5000);
                            }

                            // If new category write HTML header/output
                            // Create and write to string buffer for performing a conversion to PDF
                            sb = new StringBuilder();
                            // The report title includes the new category name. It is used both in
                            // the HTML title element and in the heading row.
                            string strTitle = "Kestrel Logistics Item Listing - Category: " + sCategory;
                            // The pagebreak CSS class set here is what ProcessItem's
                            // every-sixth-row marker relies on. The heading cell spans 8 columns:
                            // four fixed columns plus up to four depot columns.
                            sb.Append("<html><head><title>" + strTitle + "</title><style type='text/css'>" +
                                      "body { font-family: Arial }  td { border-style: solid; border-width: 1px; border-color: #C0C0C0 } " +
                                      ".pagebreak { page-break-before:always }" +
                                      "</style></head><body>" + 
                                      "<table width='100%' border='0' cellpadding='0' cellspacing='0'><thead><tr><td colspan='8' align='center'><h3>");
                            sb.Append(strTitle + "</h3></td></tr>");
                            // The depot header cells come from GetHeaderDepots. Their count
                            // matches GetCustomerNumDepots for each known customer, which keeps
                            // each item row's quantity cells under the correct headings.
                            sb.Append("<tr><td>Category</td><td>Item Code</td><td>Item Description</td><td>Picture</td>" + GetHeaderDepots(customer) + "</tr></thead>");
                            counter += 1;
                            Itemcounter = 0;
                            sPrevCategory = sCategory;
                        }

                        // BOMCode comes from a left join, so it is an empty string for items that
                        // have no BOM header. ProcessItem uses that empty value to mean "plain
                        // item".
                        ProcessItem(objReader["ICDesc"].ToString(), objReader["ItemCode"].ToString(), objReader["Description"].ToString(),
                                                                    objReader["BOMCode"].ToString(), objReader["Picture"].ToString(), customer);

                        // The bar advances once per main-query row. BOM component rows added
                        // inside ProcessItem do not step it, so the count query's total stays
                        // correct. DoEvents lets the label and bar repaint during the long loop.
                        progressBar1.PerformStep();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Closes the table of the last category. The code after the loop repeats the
                    // per-category save, so that category is written out too.
                    sb.Append("</table><br><br>");
                    if (cbPDF.Checked)
                    {
                        // Uses the same PDF settings, page chaining, footer and flattening steps
                        // as the save done on a category change.
                        Doc theDoc = new Doc();
                        theDoc.Rect.Inset(5, 10);
                        theDoc.HtmlOptions.Engine = EngineType.MSHtml;
                        theDoc.HtmlOptions.Timeout = 300000;
                        theDoc.HtmlOptions.RetryCount = 3;
                        int theID = theDoc.AddImageHtml(sb.ToString());
                        while (true)
                        {
                            if (!theDoc.Chainable(theID))
                                break;
                            theDoc.Page = theDoc.AddPage();
                            theID = theDoc.AddImageToChain(theID);
                        }
                        theDoc.Rect.String = "100 10 500 30";
                        theDoc.HPos = 0.5;
                        theDoc.VPos = 1.0;
                        theDoc.Color.String = "0 0 0";
                        theDoc.Font = theDoc.AddFont("Arial");
                        theDoc.FontSize = 8;
                        for (int i = 1; i <= theDoc.PageCount; i++)
                        {
                            theDoc.PageNumber = i;
                            theDoc.AddText("Page " + i + " of " + theDoc.PageCount);
                        }
                        for (int i = 1; i <= theDoc.PageCount; i++)
                        {
                            theDoc.PageNumber = i;
                            theDoc.Flatten();
                        }
                        strFileName = "Report-" + sPrevCategory + ".pdf";
                        strFileName = strFileName.Replace("/", "-");
                        theDoc.Save(strFileName);
                    }
                    else
                    {
                        strFileName = "Report-" + sPrevCategory + ".htm";
                        strFileName = strFileName.Replace("/", "-");
                        StreamWriter outfile = new StreamWriter(strFileName, false);
                        outfile.Write(sb.ToString());
                        outfile.Close();
                    }

                    // The last report is opened without the five-second pause, because no further
                    // category follows.
                    Process p1 = new Process();
                    p1.StartInfo.FileName = strFileName;
                    p1.EnableRaisingEvents = false;
                    OpenReport(p1);

                }
                else
                {
                    // This message appears only when the count query returned zero items or no row
                    // at all.
                    MessageBox.Show("No Inventory Items in Pastel Database to output to report", "No Inventory Items to Output");
                }
            }
            catch (Exception ex)
            {
                // Any failure from the queries, rendering or file writing stops the whole run
                // here. Reports already saved for earlier categories stay on disk.
                MessageBox.Show("Error Occurred, please contact the Developer.  Error Message: " + ex.Message);
            }
            finally
            {
                // The finally block runs on success and on failure, so the button and label are
                // always restored.
                objConnection.Close();
                objConnection.Dispose();
                btnGo.Enabled = true;
                label1.Text = "Processing Complete!";
            }
        }

        /// <summary>
        /// Opens a written report with the application associated with its file type. Mono's shell
        /// open does not reach the desktop, so on Unix the file is handed to xdg-open.
        /// </summary>
        private void OpenReport(Process p)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The document path is quoted so that category names containing spaces reach
                // xdg-open as a single argument. The name must be moved into Arguments before
                // FileName is replaced.
                p.StartInfo.Arguments = "\"" + p.StartInfo.FileName + "\"";
                p.StartInfo.FileName = "xdg-open";
            }
            // On other platforms the document path itself stays as FileName, so the shell opens it
            // with its associated application.
            p.Start();
        }

        /// <summary>
        /// Gets the on-hand quantity of the item at each of the customer's four depot codes, and
        /// appends a table row when the row qualifies. For a BOM header item, it then queries the
        /// BOM's components and calls itself once per new component. Each component call passes
        /// "ZZZZZZZZZZ" as BOMCode. That marker makes the component's row qualify whatever its
        /// quantities, and it stops any further expansion, so the recursion is only one level deep.
        /// </summary>
        private void ProcessItem(String category, String itemCode, String itemDescription, String BOMCode, String pictureFile, String customer)
        {
            // Shows the item code being processed. The label repaints during the caller's
            // DoEvents.
            label1.Text = "Processing Item " + itemCode;

            // A depot code that is empty for this customer makes GetQty return 0 without querying,
            // so missing depots always show 0.
            int qty1 = GetQty(itemCode, GetPastelDepot1(customer));
            int qty2 = GetQty(itemCode, GetPastelDepot2(customer));
            int qty3 = GetQty(itemCode, GetPastelDepot3(customer));
            int qty4 = GetQty(itemCode, GetPastelDepot4(customer));

            // A row is written when the zero-quantity option is on, when any depot has stock, or
            // when BOMCode is non-empty. The last case covers BOM headers and the marked
            // components, so those appear even with no stock.
            if (cbDisplayZero.Checked || qty1 != 0 || qty3 != 0 || qty2 != 0 || qty4 != 0
                                      || BOMCode != "")
            {
                // Write a page break every 6 items
                if (Itemcounter % 6 == 0 && Itemcounter != 0)
                {
                    // Chooses the number of quantity cells from GetCustomerNumDepots: four, three
                    // or two cells, with one cell for any other value, including the 0 returned
                    // for unknown names. With Itemcounter at 6, 12, 18 and so on, the row gets the
                    // pagebreak class, so the 7th, 13th and 19th written rows start new printed
                    // pages.
                    if (GetCustomerNumDepots(customer) == 4)
                    {
                        sb.Append("<tr class='pagebreak'><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td><td align='center'>" + qty3.ToString() + "</td><td align='center'>" + qty4.ToString() + "</td></tr>");
                    }
                    else if (GetCustomerNumDepots(customer) == 3 )
                    {
                        sb.Append("<tr class='pagebreak'><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td><td align='center'>" + qty3.ToString() + "</td></tr>");
                    }
                    else if (GetCustomerNumDepots(customer) == 2)
                        sb.Append("<tr class='pagebreak'><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td></tr>");
                    else
                        sb.Append("<tr class='pagebreak'><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td></tr>");
                }
                else
                {
                    // Same cells as the page-break branch, without the pagebreak class.
                    if (GetCustomerNumDepots(customer) == 4)
                        sb.Append("<tr><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td><td align='center'>" + qty3.ToString() + "</td><td align='center'>" + qty4.ToString() + "</td></tr>");
                    else if (GetCustomerNumDepots(customer) == 3)
                        sb.Append("<tr><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td><td align='center'>" + qty3.ToString() + "</td></tr>");
                    else if (GetCustomerNumDepots(customer) == 2)
                        sb.Append("<tr><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td></tr>");
                    else
                        sb.Append("<tr><td>" + category + "</td><td>" + itemCode + "</td><td>" + itemDescription + "</td><td align='center'><img height='150' src='file:///" + ConfigurationSettings.AppSettings["ImageFolder"].ToString() + pictureFile + "'></td><td align='center'>" + qty1.ToString() + "</td></tr>");
                }
                // Counts only rows actually written, so items filtered out by the zero-quantity
                // rule do not affect where page breaks fall.
                Itemcounter += 1;
            }

            /* Now process items in the BOM - These items need to be listed next to the BOM Item, 
             * if they have been listed previously for another non-BOM item then do not list it again.
             * 
             * Example:
             * PACK  Large Shirt Packs - Item 1 listed	
             * 1001 Staff Shirt		
             * 1002 Office Shirt - Lisited for Pack
             * 
             * Office Shirt items is listed for a BOM Item and then again individually if it is stocked to another depot.
             * This makes it difficult clients to understand the stock is the same and the same item... We need to list the
             * BOM item with the items which make up the BOM directly under it - Item 1001 Pack did not exist before and 
             * has been added to the custom BOM (not a real BOM within Pastel).  Item 1002 was already listed and has been
             * removed so we do not list it twice.
             */
            if (BOMCode != "" && BOMCode != "ZZZZZZZZZZ")
            {
                // Opens a separate connection for the component query, while the caller's reader
                // is still reading on its own connection.
                OdbcConnection objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());
                OdbcCommand objCommand;
                // The inner join to BOMLines keeps only items listed as components of the given
                // BOM, while reusing the customer's store-history filter. The one ? placeholder is
                // filled positionally by the parameter added next; ODBC ignores the parameter's
                // name.
                objCommand = new OdbcCommand("SELECT IC.ICDesc,I.ItemCode,I.Description,I.Picture,B.BomCode FROM Inventory as I LEFT OUTER JOIN InventoryCategory as IC on I.Category = IC.ICCode " +
                                              "INNER JOIN BOMLines B ON I.ItemCode = B.ItemCode " +
                                              "WHERE I.Blocked = 0 and exists (SELECT * From HistoryLines H where H.ItemCode = I.ItemCode and (" + GetPastelDepots(customer) + ")) and B.BomCode = ? " +
                                              "order by IC.ICDesc, I.Description", objConnection);
                objCommand.Parameters.AddWithValue("@bomcode", BOMCode);
                objCommand.CommandTimeout = 240;
                try
                {
                    objConnection.Open();
                    OdbcDataReader objReader = objCommand.ExecuteReader();
                    while (objReader.Read())
                    {
                        // Record the code before recursing, so a component that appears under a
                        // later BOM is skipped there. For example, a component in BOMs A and B is
                        // listed only beneath A.
                        if (!BOMLines.Contains(objReader["ItemCode"].ToString()))
                        {
                            BOMLines.Add(objReader["ItemCode"].ToString());
                            // The marker BOMCode makes the component row print regardless of
                            // quantities, and the guard above prevents a second expansion.
                            ProcessItem(objReader["ICDesc"].ToString(), objReader["ItemCode"].ToString(), objReader["Description"].ToString(),
                                                                        "ZZZZZZZZZZ", objReader["Picture"].ToString(), customer);
                        }
                    }
                    // No catch here. A query failure passes up to the run's catch after this
                    // finally block closes the connection.
                    objReader.Close();
                }
                finally
                {
                    objConnection.Close();
                    objConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns received minus dispatched plus adjusted for one item at one store, counting
        /// history up to today. Each of the three sums comes from its own query of history lines,
        /// filtered by a fixed set of document types. All three queries reuse one connection that
        /// is opened once. An empty store code returns 0 at once, which is how depots a customer
        /// lacks read as zero.
        /// </summary>
        private int GetQty(String itemCode, String store)
        {
            if (store == "")
                return 0;

            int iDispatched = 0;
            int iReceived = 0;
            int iAdjusted = 0;
            int iQty;
            // Today's date is built as year-month-day without zero padding and compared with ddate
            // as a quoted literal inside the SQL text.
            string dt = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
            OdbcConnection objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());

            try
            {
                OdbcCommand objCommand;
                OdbcDataReader objReader;

                // Quantities Received
                objCommand = new OdbcCommand("select sum(qty) as \"Received\" from historylines where (documenttype = 7 or documenttype = 12 or documenttype = 13 or documenttype = 14 or documenttype = 15) and multistore = ? and itemcode = ? and ddate <= '" + dt + "'", objConnection);
                // Parameters must be added in the order of the ? placeholders, store first and
                // then item code, because ODBC binds them by position.
                objCommand.Parameters.AddWithValue("@store", store);
                objCommand.Parameters.AddWithValue("@itemcode", itemCode);
                objCommand.CommandTimeout = 240;
                // Opened only once, before the first query. The two later commands run on the same
                // open connection, and each reader is closed before the next one runs.
                objConnection.Open();
                objReader = objCommand.ExecuteReader();
                if (objReader.HasRows)
                {
                    try
                    {
                        // If reading or converting the sum fails, for example because no history
                        // matched, the value stays 0 instead of ending the whole calculation.
                        iReceived = Convert.ToInt32(objReader["Received"].ToString());
                    }
                    catch
                    {
                        iReceived = 0;
                    }
                }
                objReader.Close();

                // Quantities Adjusted
                objCommand = new OdbcCommand("select sum(qty) as \"Adjusted\" from historylines where (documenttype = 16 or documenttype = 11 or documenttype = 4) and multistore = ? and itemcode = ? and ddate <= '" + dt + "'", objConnection) { CommandTimeout = 240 };
                objCommand.Parameters.AddWithValue("@store", store);
                objCommand.Parameters.AddWithValue("@itemcode", itemCode);
                objReader = objCommand.ExecuteReader();
                if (objReader.HasRows)
                {
                    try
                    {
                        iAdjusted = Convert.ToInt32(objReader["Adjusted"].ToString());
                    }
                    catch
                    {
                        iAdjusted = 0;
                    }
                }
                objReader.Close();

                // Quantities Dispatched
                objCommand = new OdbcCommand("select sum(qty) as \"Dispatched\" from historylines where (documenttype = 3) and multistore = ? and itemcode = ? and ddate <= '" + dt + "'", objConnection) { CommandTimeout = 240 };
                objCommand.Parameters.AddWithValue("@store", store);
                objCommand.Parameters.AddWithValue("@itemcode", itemCode);
                objReader = objCommand.ExecuteReader();
                if (objReader.HasRows)
                {
                    try
                    {
                        iDispatched = Convert.ToInt32(objReader["Dispatched"].ToString());
                    }
                    catch
                    {
                        iDispatched = 0;
                    }
                }
                objReader.Close();

                // Adjustments are added with whatever sign they are stored with. Received 100,
                // dispatched 30 and adjusted -5 give 65.
                iQty = (iReceived - iDispatched) + iAdjusted;
            }
            catch
            {
                // Any failure in connecting or querying yields 0, which the callers cannot tell
                // apart from a real zero balance.
                iQty = 0;
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
            }

            return iQty;
        }

        /// <summary>
        /// Reads an item's master quantity for one store: the opening quantity plus the last-period
        /// and thirteen current-period adjustment columns, summed in SQL. ProcessWebItem compares
        /// this figure with GetQty's figure to build the exception report. An empty store code, a
        /// missing row or any failure gives 0.
        /// </summary>
        private int GetPastelMasterQty(String itemCode, String store)
        {
            if (store == "")
                return 0;

            int iMasterQty = 0;
            
            OdbcConnection objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());
            OdbcCommand objCommand;
            OdbcDataReader objReader;

            try
            {
                objCommand = new OdbcCommand("select OpeningQty+QtyAdjustLast+QtyAdjustThis01+QtyAdjustThis02+QtyAdjustThis03+QtyAdjustThis04+QtyAdjustThis05+QtyAdjustThis06+QtyAdjustThis07+QtyAdjustThis08+QtyAdjustThis09+QtyAdjustThis10+QtyAdjustThis11+QtyAdjustThis12+QtyAdjustThis13 as MasterQty from multistoretrn where itemcode = ? and storecode = ?", objConnection);
                // Item code is added first and store code second, matching the placeholder order
                // in the WHERE clause.
                objCommand.Parameters.AddWithValue("@itemcode", itemCode);
                objCommand.Parameters.AddWithValue("@storecode", store);
                objConnection.Open();
                objReader = objCommand.ExecuteReader();
                if (objReader.HasRows)
                {
                    try
                    {
                        iMasterQty = Convert.ToInt32(objReader["MasterQty"].ToString());
                    }
                    catch
                    {
                        iMasterQty = 0;
                    }
                }
                objReader.Close();
                
                // Returning inside the try still runs the finally block, so the connection is
                // closed on every path.
                return iMasterQty;
            }
            catch
            {
                return 0;
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Installs the ABCpdf license when the form loads, before any Doc is created in a PDF
            // listing run.
            XSettings.InstallSystemLicense("YOUR-ABCPDF-LICENSE-KEY");
        }

        /// <summary>
        /// Uploads the selected customer to the website, closes completed web orders, and then
        /// refreshes the status label. The two customers whose names map to web customer ID 3 are
        /// always processed together. The first upload clears the site list and the second one only
        /// adds to it, so items from both end up on the shared list.
        /// </summary>
        private void btnWebsiteUpdate_Click(object sender, EventArgs e)
        {
            if (cmbCustomer.SelectedIndex > -1)
            {
                // Selecting either of the paired names runs both, in the same order, so the
                // clearing pass always comes first.
                if (cmbCustomer.SelectedItem.ToString().ToUpper() == "VOLTARO" || cmbCustomer.SelectedItem.ToString().ToUpper() == "MELRETRA")
                {
                    progressBar1.Value = 0;
                    ProcessWebsiteAll("Melretra", true, true);
                    ProcessCompletedOrders("Melretra");
                    progressBar1.Value = 0;
                    ProcessWebsiteAll("Voltaro", false, true);
                    ProcessCompletedOrders("Voltaro");
                    CheckWebsiteStatus(GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
                    label1.Text = "Process Complete!";
                }
                else
                {
                    progressBar1.Value = 0;
                    // Any other customer is handled alone, and its site list is cleared before the
                    // upload.
                    ProcessWebsiteAll(cmbCustomer.SelectedItem.ToString(), true, true);
                    ProcessCompletedOrders(cmbCustomer.SelectedItem.ToString());
                    // Reads the status back so the label reflects the site after the upload.
                    CheckWebsiteStatus(GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
                    label1.Text = "Process Complete!";
                }
            }
            else
            {
                MessageBox.Show("Please select a customer from the dropdown!");
            }
        }

        /// <summary>
        /// Asks the service for the customer's outstanding order numbers. Each one is marked
        /// complete when the history table has at least one line of document type 11 with that
        /// document number. Every order is checked over one connection. Exceptions are not caught
        /// here, so they reach the click handler.
        /// </summary>
        private void ProcessCompletedOrders(String customer)
        {
            label1.Text = "Processing Completed Orders, Please Wait...";
            System.Windows.Forms.Application.DoEvents();
            if (wsu != null)
                wsu.Close();
            // The client is left open after this method, for later calls that reuse the wsu field.
            wsu = new UploadServiceSoapClient();
            // The previous client is closed and a new one created here, and is left open for
            // later calls to reuse.
            List<String> outstandingOrders = wsu.ListOutstandingOrders(GetWebCustomerID(customer));
            if (outstandingOrders.Count > 0)
            {
                OdbcConnection objConnection;
                objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());
                try
                {
                    objConnection.Open();
                    foreach (String order in outstandingOrders)
                    {
                        // The order number is bound to the single ? placeholder. The reader only
                        // tests HasRows, so the columns selected are not used.
                        OdbcCommand objCommand = new OdbcCommand("select * from historylines where documenttype = 11 and documentnumber = ?", objConnection) { CommandTimeout = 240 };
                        objCommand.Parameters.AddWithValue("@documentnumber", order);
                        OdbcDataReader objReader = objCommand.ExecuteReader();
                        if (objReader.HasRows)
                        {
                            wsu.CompleteOutstandingOrder(order);
                        }
                        objReader.Close();
                    }
                }
                finally
                {
                    objConnection.Close();
                    objConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the exception report and, when updateSite is true, uploads every item. With
        /// updateSite, the service's upload flag is read first; if another machine has set it,
        /// nothing is uploaded, a message appears at the end and the report holds only its header.
        /// Otherwise the flag is set, the site list is optionally cleared, ProcessWebItem runs for
        /// each item and UploadComplete releases the flag. The report is always saved and opened in
        /// the finally block, even after an error.
        /// </summary>
        private void ProcessWebsiteAll(String customer, bool clearWebsiteFirst, bool updateSite)
        {
            label1.Text = "Processing Items, Please Wait...";
            System.Windows.Forms.Application.DoEvents();
            
            // Reset for symmetry with the listing run. ProcessWebItem does not expand BOMs, so it
            // never reads this list.
            BOMLines = new List<String>();

            OdbcConnection objConnection = new OdbcConnection("DSN=" + ConfigurationSettings.AppSettings["DSN"].ToString());

            bool uploadStatus = false;

            // Starts the report in the shared field, because ProcessWebItem appends mismatch rows
            // to sb directly. The table's last three columns show store name and code, master
            // quantity and calculated quantity.
            sb = new StringBuilder();
            sb.Append("<html><head><title>Kestrel Exception Report</title><style type='text/css'>" +
                                      "body { font-family: Arial }  td { border-style: solid; border-width: 1px; border-color: #C0C0C0 } " +
                                      ".pagebreak { page-break-before:always }" +
                                      "</style></head><body>" +
                                      "<table width='100%' border='0' cellpadding='0' cellspacing='0'><thead><tr><td colspan='12' align='center'><h3>Kestrel " + customer + " Item Quantity Exception Report</h3></td></tr>");
            sb.Append("<tr><td>Item Code</td><td>Item Description</td><td>Store</td><td align=\"center\">Pastel Master Qty</td><td align=\"center\">Calculated Qty (Website)</td></tr></thead>");

            // Only the button for the mode being run is disabled. The finally block re-enables
            // that same button.
            if (updateSite)
                btnWebsiteUpdate.Enabled = false;
            else
                btnExceptionReport.Enabled = false;

            try
            {
                // First set the progress bar limit.  Get a count of the number of items.
                OdbcCommand objCommandCount = new OdbcCommand("SELECT Count(*) as \"Count\" FROM Inventory as I LEFT OUTER JOIN InventoryCategory as IC on I.Category = IC.ICCode " +
                                                              "LEFT OUTER JOIN BOMHeader B ON I.ItemCode = B.BOMCode " +
                                                              "WHERE I.Blocked = 0 and I.ItemCode in (SELECT distinct(ItemCode) From HistoryLines H where (" + GetPastelDepots(customer) + "))", objConnection);
                objCommandCount.CommandTimeout = 240;
                objConnection.Open();

                OdbcDataReader objReaderCount = objCommandCount.ExecuteReader();
                bool bRecs = false;

                if (objReaderCount.HasRows)
                {
                    progressBar1.Maximum = Convert.ToInt32(objReaderCount["Count"].ToString());
                    bRecs = progressBar1.Maximum > 0;
                }
                objReaderCount.Close();
                Itemcounter = 0;

                if (bRecs)
                {
                    // The report-only mode never creates a client, and uploadStatus stays false so
                    // the item loop still runs. The callers shown pass clearWebsiteFirst as true
                    // only together with updateSite.
                    if (updateSite)
                    {
                        if (wsu != null)
                            wsu.Close();
                        wsu = new UploadServiceSoapClient();
                        // True means another upload already holds the customer's flag, so this run
                        // skips all item processing.
                        uploadStatus = wsu.GetUploadStatus(GetWebCustomerID(customer));
                    }

                    if (!uploadStatus)
                    {
                        // Mark as In Progress in Website if we are going to update the website
                        if (updateSite)
                            wsu.SetUploadStatus(GetWebCustomerID(customer));
                        bool bOperationSuccessful = false;

                        // Clear Item List
                        if (clearWebsiteFirst)
                        {
                            // Repeats the clear call until the service reports success. Items are
                            // uploaded only after the list is empty.
                            while (!bOperationSuccessful)
                                bOperationSuccessful = wsu.ClearItems(GetWebCustomerID(customer));
                        }

                        // Retrieve all items and upload them.
                        OdbcCommand objCommand = new OdbcCommand("SELECT IC.ICDesc,I.ItemCode,I.Description,I.Picture,B.BomCode FROM Inventory as I LEFT OUTER JOIN InventoryCategory as IC on I.Category = IC.ICCode " +
                                                                    "LEFT OUTER JOIN BOMHeader B ON I.ItemCode = B.BOMCode " +
                                                                    "WHERE I.Blocked = 0 and I.ItemCode in (SELECT distinct(ItemCode) From HistoryLines H where  (" + GetPastelDepots(customer) + ")) " +
                                                                    "order by IC.ICDesc, I.Description", objConnection);
                        objCommand.CommandTimeout = 240;
                        OdbcDataReader objReader = objCommand.ExecuteReader();

                        while (objReader.Read())
                        {
                            // Passes updateSite through, so the per-item calls know whether to
                            // upload or only compare quantities.
                            ProcessWebItem(objReader["ICDesc"].ToString(), objReader["ItemCode"].ToString(), objReader["Description"].ToString(),
                                                                            objReader["BOMCode"].ToString(), objReader["Picture"].ToString(), customer, updateSite);

                            progressBar1.PerformStep();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                }
                else
                {
                    MessageBox.Show("No Items in Pastel Database to upload to website", "No Items to upload");
                }
            }
            catch (Exception ex)
            {
                // Two separate dialogs: a general one, then the exception text. The finally block
                // still writes whatever report rows were collected.
                MessageBox.Show("Could not connect to the Pastel DSN or a fatal error occurred while processing data.  Please contact your Administrator for support", "Database Connection Error");
                MessageBox.Show("Internal Error: " + ex.Message);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                // Mark Upload Complete in Website
                if (!uploadStatus)
                {
                    if (updateSite)
                    {
                        wsu.UploadComplete(GetWebCustomerID(customer));
                        wsu.Close();
                    }
                }
                else
                {
                    MessageBox.Show("This client is currently being uploaded by another version of this program from another machine.  Please try again later.");
                }
                sb.Append("</table><br><br>");
                // The file is named after the raw customer name, in the form "ExceptionReport-" +
                // customer + "Upload.htm", in the working directory. It is overwritten on every
                // run.
                String strFileName = "ExceptionReport-" + customer + "Upload.htm";
                StreamWriter outfile = new StreamWriter(strFileName, false);
                outfile.Write(sb.ToString());
                outfile.Close();


                Process p1 = new Process();
                p1.StartInfo.FileName = strFileName;
                p1.EnableRaisingEvents = false;
                // Opens the report right away. On Unix, OpenReport quotes the path, which matters
                // because some customer names contain spaces.
                OpenReport(p1);
                if (updateSite)
                {
                    label1.Text = "Processing Website Upload Complete!";
                    btnWebsiteUpdate.Enabled = true;
                }
                else
                {
                    label1.Text = "Processing Exception Report Complete!";
                    btnExceptionReport.Enabled = true;
                }
            }
        }

        /// <summary>
        /// For items whose category does not start with "ZZ_", gets four on-hand and four booked
        /// quantities with GetQty, plus four master quantities with GetPastelMasterQty. When
        /// uploading, it retries UploadItem until it succeeds. It appends one report row per depot
        /// whose calculated quantity differs from its master quantity. A depot with an empty code
        /// gives 0 for both, so it never produces a row. Any exception skips just this item after a
        /// message box, and the run goes on.
        /// </summary>
        private void ProcessWebItem(String category, String itemCode, String itemDescription, String BOMCode, String pictureFile, String customer, bool updateSite)
        {
            label1.Text = "Processing Web Item " + itemCode;

            if (!category.StartsWith("ZZ_"))
            {
                try
                {
                    int qty1 = GetQty(itemCode, GetPastelDepot1(customer));
                    // Booked quantities use separate store codes from the Booked lookups. Most
                    // customers have empty codes there, which gives 0.
                    int qty1b = GetQty(itemCode, GetPastelDepot1Booked(customer));

                    int qty2 = GetQty(itemCode, GetPastelDepot2(customer));
                    int qty2b = GetQty(itemCode, GetPastelDepot2Booked(customer));

                    int qty3 = GetQty(itemCode, GetPastelDepot3(customer));
                    int qty3b = GetQty(itemCode, GetPastelDepot3Booked(customer));

                    int qty4 = GetQty(itemCode, GetPastelDepot4(customer));
                    int qty4b = GetQty(itemCode, GetPastelDepot4Booked(customer));

                    int pastelQty1 = GetPastelMasterQty(itemCode, GetPastelDepot1(customer));
                    int pastelQty2 = GetPastelMasterQty(itemCode, GetPastelDepot2(customer));
                    int pastelQty3 = GetPastelMasterQty(itemCode, GetPastelDepot3(customer));
                    int pastelQty4 = GetPastelMasterQty(itemCode, GetPastelDepot4(customer));

                    // The BOM flag is sent as false for every item. The BOMCode argument is not
                    // used in this method.
                    bool bom = false;
                    if (updateSite)
                    {
                        bool bOperationSuccessful = false;
                        // Repeats the call until the service returns true. The item loop does not
                        // continue until this item is accepted.
                        while (!bOperationSuccessful)
                            bOperationSuccessful = wsu.UploadItem(GetWebCustomerID(customer), category, itemCode, itemDescription, pictureFile, bom, qty1, qty2, qty3, qty4, qty1b, qty2b, qty3b, qty4b);
                    }

                    // Counts processed items only. This report is not paginated, so the count
                    // drives no page breaks here.
                    Itemcounter += 1;

                    // A row appears only when the two figures differ. For example, master 40
                    // against calculated 38 at depot 1 lists the depot's name and code with 40 and
                    // 38.
                    if (qty1 != pastelQty1)
                        sb.Append("<tr><td>" + itemCode + "</td><td>" + itemDescription + "</td><td>" + GetPastelDepot1Name(customer) + " (" + GetPastelDepot1(customer) + ")</td><td align='center'>" + pastelQty1.ToString() + "</td><td align='center'>" + qty1.ToString() + "</td></tr>");
                    if (qty2 != pastelQty2)
                        sb.Append("<tr><td>" + itemCode + "</td><td>" + itemDescription + "</td><td>" + GetPastelDepot2Name(customer) + " (" + GetPastelDepot2(customer) + ")</td><td align='center'>" + pastelQty2.ToString() + "</td><td align='center'>" + qty2.ToString() + "</td></tr>");
                    if (qty3 != pastelQty3)
                        sb.Append("<tr><td>" + itemCode + "</td><td>" + itemDescription + "</td><td>" + GetPastelDepot3Name(customer) + " (" + GetPastelDepot3(customer) + ")</td><td align='center'>" + pastelQty3.ToString() + "</td><td align='center'>" + qty3.ToString() + "</td></tr>");
                    if (qty4 != pastelQty4)
                        sb.Append("<tr><td>" + itemCode + "</td><td>" + itemDescription + "</td><td>" + GetPastelDepot4Name(customer) + " (" + GetPastelDepot4(customer) + ")</td><td align='center'>" + pastelQty4.ToString() + "</td><td align='center'>" + qty4.ToString() + "</td></tr>");

                }
                catch (Exception)
                {
                    MessageBox.Show("Error encountered with Item: " + itemCode + " skipping and continuing...");
                }
            }
        }

        /// <summary>
        /// Builds only the mismatch report, without clearing or uploading, and leaves the upload
        /// flag and completed orders untouched.
        /// </summary>
        private void btnExceptionReport_Click(object sender, EventArgs e)
        {
            if (cmbCustomer.SelectedIndex > -1)
            {
                progressBar1.Value = 0;
                ProcessWebsiteAll(cmbCustomer.SelectedItem.ToString(), false, false);
            }
            else
            {
                MessageBox.Show("Please select a customer from the dropdown!");
            }
        }

        /// <summary>
        /// Reuses the shared client unless it is missing or Closed, asks the service whether the
        /// customer's site is active, and updates the label colour and the websiteStatus field. Web
        /// customer ID 0, returned for unknown names, is passed through unchanged.
        /// </summary>
        private void CheckWebsiteStatus(int customerID)
        {
            if (wsu != null)
            {
                if (wsu.State == System.ServiceModel.CommunicationState.Closed)
                    wsu = new UploadServiceSoapClient();
            }
            else
                wsu = new UploadServiceSoapClient();

            bool status = wsu.GetWebsiteStatus(customerID);
            if (status)
            {
                lblWebSiteStatusMsg.Text = "ACTIVE";
                lblWebSiteStatusMsg.ForeColor = Color.Green;
                websiteStatus = true;
            }
            else
            {
                lblWebSiteStatusMsg.Text = "INACTIVE";
                lblWebSiteStatusMsg.ForeColor = Color.Red;
                websiteStatus = false;
            }
        }

        /// <summary>
        /// Reads the current status first, sends the opposite value, then reads it back so the
        /// label shows what the service actually stored.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (cmbCustomer.SelectedIndex > -1)
            {
                CheckWebsiteStatus(GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
                if (wsu != null)
                {
                    if (wsu.State == System.ServiceModel.CommunicationState.Closed)
                        wsu = new UploadServiceSoapClient();
                }
                else
                    wsu = new UploadServiceSoapClient();

                if (websiteStatus)
                    wsu.SetWebsiteStatus(false, GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
                else
                    wsu.SetWebsiteStatus(true, GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));

                CheckWebsiteStatus(GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
            }
            else
                MessageBox.Show("Please select a customer from the dropdown!");
        }

        /// <summary>
        /// Each selection change calls the web service, so the status label always matches the
        /// chosen customer.
        /// </summary>
        private void cmbCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCustomer.SelectedIndex > -1)
            {
                CheckWebsiteStatus(GetWebCustomerID(cmbCustomer.SelectedItem.ToString()));
            }
            else
                MessageBox.Show("Please select a customer from the dropdown!");
        }

        /// <summary>
        /// Quantity column count used by ProcessItem's rows. Names are matched after ToUpper, so
        /// case in the dropdown does not matter. Each known name's count equals the number of
        /// non-empty GetPastelDepot1 to GetPastelDepot4 codes and the number of GetHeaderDepots
        /// cells. Unknown names return 0.
        /// </summary>
        private int GetCustomerNumDepots(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return 3;
                    }
                case "VELORA":
                    {
                        return 4;
                    }
                case "VOLTARO":
                    {
                        return 3;
                    }
                case "MELRETRA":
                    {
                        return 3;
                    }
                case "BRISCO DRINKS":
                    {
                        return 4;
                    }
                case "CALDER CELLARS":
                    {
                        return 4;
                    }
                case "TORDAVAN":
                    {
                        return 3;
                    }
                case "KESTREL POS":
                    {
                        return 2;
                    }
                default:
                    {
                        return 0;
                    }

            }
        }

        /// <summary>
        /// ID that the upload service uses for each customer. Two names share ID 3, which is why
        /// the update button processes them as a pair. Unknown names return 0.
        /// </summary>
        private int GetWebCustomerID(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return 1;
                    }
                case "VELORA":
                    {
                        return 2;
                    }
                case "VOLTARO":
                    {
                        return 3;
                    }
                case "MELRETRA":
                    {
                        return 3;
                    }
                case "BRISCO DRINKS":
                    {
                        return 7;
                    }
                case "CALDER CELLARS":
                    {
                        return 8;
                    }
                case "TORDAVAN":
                    {
                        return 9;
                    }
                case "KESTREL POS":
                    {
                        return 10;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }
        /// <summary>
        /// SQL condition that is spliced inside parentheses in the item queries, OR-ing multistore
        /// equalities. For each known name, its codes are exactly the non-empty codes from
        /// GetPastelDepot1 to GetPastelDepot4. Booked store codes are not included, so items are
        /// selected by on-hand depots only. Unknown names give an empty string.
        /// </summary>
        private String GetPastelDepots(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "multistore = 'A15' or multistore = 'A16' or multistore = 'A17'";
                    }
                case "VELORA":
                    {
                        return "multistore = 'MCT' or multistore = 'MJB' or multistore = 'MDB' or multistore = 'MCE'";
                    }
                case "VOLTARO":
                    {
                        return "multistore = 'END' or multistore = 'ENC' or multistore = 'ENJ'";
                    }
                case "MELRETRA":
                    {
                        return "multistore = 'SCD' or multistore = 'SCC' or multistore = 'SCJ'";
                    }
                case "BRISCO DRINKS":
                    {
                        return "multistore = 'M15' or multistore = 'M16' or multistore = 'M17' or multistore = 'MNC'";
                    }
                case "CALDER CELLARS":
                    {
                        return "multistore = 'ME1' or multistore = 'ME2' or multistore = 'ME3' or multistore = 'MER'";
                    }
                case "TORDAVAN":
                    {
                        return "multistore = 'CCT' or multistore = 'CJB' or multistore = 'CKZ'";
                    }
                case "KESTREL POS":
                    {
                        return "multistore = 'BCT' or multistore = 'BJB'";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Display name for depot 1, used only in the exception report's Store column next to the
        /// store code, such as "CPT (A15)". Empty for unknown names.
        /// </summary>
        private String GetPastelDepot1Name(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "CPT";
                    }
                case "VELORA":
                    {
                        return "CPT";
                    }
                case "VOLTARO":
                    {
                        return "DBN";
                    }
                case "MELRETRA":
                    {
                        return "DBN";
                    }
                case "BRISCO DRINKS":
                    {
                        return "CPT";
                    }
                case "CALDER CELLARS":
                    {
                        return "CPT";
                    }
                case "TORDAVAN":
                    {
                        return "CPT";
                    }
                case "KESTREL POS":
                    {
                        return "CPT";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Display name for depot 2 in exception rows. It can be empty even where GetPastelDepot2
        /// returns a code.
        /// </summary>
        private String GetPastelDepot2Name(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "JHB";
                    }
                case "VELORA":
                    {
                        return "JHB";
                    }
                case "VOLTARO":
                    {
                        return "CPT";
                    }
                case "MELRETRA":
                    {
                        return "CPT";
                    }
                case "BRISCO DRINKS":
                    {
                        return "JHB";
                    }
                case "CALDER CELLARS":
                    {
                        return "JHB";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "JHB";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Display name for depot 3 in exception rows. Empty where the customer has no third depot
        /// name.
        /// </summary>
        private String GetPastelDepot3Name(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "DBN";
                    }
                case "VELORA":
                    {
                        return "DBN";
                    }
                case "VOLTARO":
                    {
                        return "JHB";
                    }
                case "MELRETRA":
                    {
                        return "JHB";
                    }
                case "BRISCO DRINKS":
                    {
                        return "DBN";
                    }
                case "CALDER CELLARS":
                    {
                        return "KZN";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Display name for depot 4 in exception rows. Only the customers with a fourth store code
        /// return a name.
        /// </summary>
        private String GetPastelDepot4Name(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "EC";
                    }
                case "VOLTARO":
                    {
                        return "";
                    }
                case "MELRETRA":
                    {
                        return "";
                    }
                case "BRISCO DRINKS":
                    {
                        return "Clients";
                    }
                case "CALDER CELLARS":
                    {
                        return "Generic";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Store code for quantity column 1. Together with GetPastelDepot2 to GetPastelDepot4 it
        /// fixes which store feeds each column. An empty code makes GetQty and GetPastelMasterQty
        /// return 0 without querying.
        /// </summary>
        private String GetPastelDepot1(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "A15";
                    }
                case "VELORA":
                    {
                        return "MCT";
                    }
                case "VOLTARO":
                    {
                        return "END";
                    }
                case "MELRETRA":
                    {
                        return "SCD";
                    }
                case "BRISCO DRINKS":
                    {
                        return "M15";
                    }
                case "CALDER CELLARS":
                    {
                        return "ME1";
                    }
                case "TORDAVAN":
                    {
                        return "CCT";
                    }
                case "KESTREL POS":
                    {
                        return "BCT";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Store code for quantity column 2. Every known customer has one.
        /// </summary>
        private String GetPastelDepot2(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "A16";
                    }
                case "VELORA":
                    {
                        return "MJB";
                    }
                case "VOLTARO":
                    {
                        return "ENC";
                    }
                case "MELRETRA":
                    {
                        return "SCC";
                    }
                case "BRISCO DRINKS":
                    {
                        return "M16";
                    }
                case "CALDER CELLARS":
                    {
                        return "ME2";
                    }
                case "TORDAVAN":
                    {
                        return "CJB";
                    }
                case "KESTREL POS":
                    {
                        return "BJB";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Store code for quantity column 3. Empty for the one customer with two depots.
        /// </summary>
        private String GetPastelDepot3(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "A17";
                    }
                case "VELORA":
                    {
                        return "MDB";
                    }
                case "VOLTARO":
                    {
                        return "ENJ";
                    }
                case "MELRETRA":
                    {
                        return "SCJ";
                    }
                case "BRISCO DRINKS":
                    {
                        return "M17";
                    }
                case "CALDER CELLARS":
                    {
                        return "ME3";
                    }
                case "TORDAVAN":
                    {
                        return "CKZ";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Store code for quantity column 4. Non-empty only for the customers whose depot count is
        /// 4.
        /// </summary>
        private String GetPastelDepot4(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "MCE";
                    }
                case "VOLTARO":
                    {
                        return "";
                    }
                case "MELRETRA":
                    {
                        return "";
                    }
                case "BRISCO DRINKS":
                    {
                        return "MNC";
                    }
                case "CALDER CELLARS":
                    {
                        return "MER";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Store code holding booked stock for depot 1, sent to the service as qty1b. An empty code
        /// makes that quantity 0.
        /// </summary>
        private String GetPastelDepot1Booked(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "MCW";
                    }
                case "VOLTARO":
                    {
                        return "EDW";
                    }
                case "MELRETRA":
                    {
                        return "SDW";
                    }
                case "BRISCO DRINKS":
                    {
                        return "";
                    }
                case "CALDER CELLARS":
                    {
                        return "";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "BCW";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Booked-stock store code for depot 2, sent as qty2b.
        /// </summary>
        private String GetPastelDepot2Booked(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "MJW";
                    }
                case "VOLTARO":
                    {
                        return "ECW";
                    }
                case "MELRETRA":
                    {
                        return "SCP";
                    }
                case "BRISCO DRINKS":
                    {
                        return "";
                    }
                case "CALDER CELLARS":
                    {
                        return "";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "BJW";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Booked-stock store code for depot 3, sent as qty3b.
        /// </summary>
        private String GetPastelDepot3Booked(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "MDW";
                    }
                case "VOLTARO":
                    {
                        return "EJW";
                    }
                case "MELRETRA":
                    {
                        return "SJW";
                    }
                case "BRISCO DRINKS":
                    {
                        return "";
                    }
                case "CALDER CELLARS":
                    {
                        return "";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        /// <summary>
        /// Returns an empty string for every name, so qty4b is always 0.
        /// </summary>
        private String GetPastelDepot4Booked(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "";
                    }
                case "VELORA":
                    {
                        return "";
                    }
                case "VOLTARO":
                    {
                        return "";
                    }
                case "MELRETRA":
                    {
                        return "";
                    }
                case "BRISCO DRINKS":
                    {
                        return "";
                    }
                case "CALDER CELLARS":
                    {
                        return "";
                    }
                case "TORDAVAN":
                    {
                        return "";
                    }
                case "KESTREL POS":
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Builds an OR list of B.StoreCode equalities for a customer, in the same shape as
        /// GetPastelDepots but qualified with the alias B. Unknown names give an empty string.
        /// </summary>
        private String GetPastelBOMDepots(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "B.StoreCode = 'A15' or B.StoreCode = 'A16' or B.StoreCode = 'A17'";
                    }
                case "VELORA":
                    {
                        return "B.StoreCode = 'MCT' or B.StoreCode = 'MJB' or B.StoreCode = 'MDB' or B.StoreCode = 'MCE'";
                    }
                case "VOLTARO":
                    {
                        return "B.StoreCode = 'END' or B.StoreCode = 'ENC' or B.StoreCode = 'ENS'";
                    }
                case "MELRETRA":
                    {
                        return "B.StoreCode = 'SCD' or B.StoreCode = 'SCC' or B.StoreCode = 'SCS'";
                    }
                case "BRISCO DRINKS":
                    {
                        return "B.StoreCode = 'M15' or B.StoreCode = 'M16' or B.StoreCode = 'M17' or B.StoreCode = 'MNC'";
                    }
                case "CALDER CELLARS":
                    {
                        return "B.StoreCode = 'ME1' or B.StoreCode = 'ME2' or B.StoreCode = 'ME3' or B.StoreCode = 'MER'";
                    }
                case "TORDAVAN":
                    {
                        return "B.StoreCode = 'CCT' or B.StoreCode = 'CJB' or B.StoreCode = 'CKZ'";
                    }
                case "KESTREL POS":
                    {
                        return "B.StoreCode = 'BCT' or B.StoreCode = 'BJB'";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Header cells for the quantity columns, placed after the four fixed headings. The cell
        /// count matches GetCustomerNumDepots for each known name. Unknown names give no cells.
        /// </summary>
        private String GetHeaderDepots(String customer)
        {
            switch (customer.ToUpper())
            {
                case "NORNENO":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td><td align=\"center\">DBN</td>";
                    }
                case "VELORA":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td><td align=\"center\">KZN</td><td align=\"center\">EC</td>";
                    }
                case "VOLTARO":
                    {
                        return "<td align=\"center\">DBN</td><td align=\"center\">CPT</td><td align=\"center\">CLIENT</td>";
                    }
                case "MELRETRA":
                    {
                        return "<td align=\"center\">DBN</td><td align=\"center\">CPT</td><td align=\"center\">CLIENT</td>";
                    }
                case "BRISCO DRINKS":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td><td align=\"center\">KZN</td><td align=\"center\">Clients</td>";
                    }
                case "CALDER CELLARS":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td><td align=\"center\">KZN</td><td align=\"center\">Generic</td>";
                    }
                case "TORDAVAN":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td><td align=\"center\">KZN</td>";
                    }
                case "KESTREL POS":
                    {
                        return "<td align=\"center\">CPT</td><td align=\"center\">JHB</td>";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
    }
}
