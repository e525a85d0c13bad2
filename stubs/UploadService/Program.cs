// Stand-in for the customers' website upload service, which cannot be had here. It serves the
// item lister's own contract at the address of the client endpoint in src/App.config and keeps
// each website's state in memory, printing every change it makes.
// Usage: mono UploadService.exe ORDERS-FILE (lines of "website-customer-ID order-number")
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using PastelItemListing.WebsiteUpload;

namespace UploadService
{
    class Site
    {
        public bool Online;
        public bool Uploading;
        public SortedDictionary<String, String> Items = new SortedDictionary<String, String>();
        public List<String> Orders = new List<String>();
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class UploadService : UploadServiceSoap
    {
        readonly Dictionary<int, Site> sites = new Dictionary<int, Site>();

        public UploadService(String ordersFile)
        {
            foreach (String line in File.ReadAllLines(ordersFile))
            {
                String[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                    Get(Int32.Parse(parts[0])).Orders.Add(parts[1]);
            }
        }

        Site Get(int customerID)
        {
            if (!sites.ContainsKey(customerID))
                sites[customerID] = new Site();
            return sites[customerID];
        }

        static void Print(int customerID, String change)
        {
            Console.WriteLine("site " + customerID + ": " + change);
        }

        public bool GetWebsiteStatus(int customerID)
        {
            return Get(customerID).Online;
        }

        public void SetWebsiteStatus(bool status, int customerID)
        {
            Get(customerID).Online = status;
            Print(customerID, status ? "online" : "offline");
        }

        public bool GetUploadStatus(int customerID)
        {
            return Get(customerID).Uploading;
        }

        public void SetUploadStatus(int customerID)
        {
            Get(customerID).Uploading = true;
            Print(customerID, "upload started");
        }

        public void UploadComplete(int customerID)
        {
            Get(customerID).Uploading = false;
            Print(customerID, "upload complete, " + Get(customerID).Items.Count + " items");
        }

        public bool ClearItems(int customerID)
        {
            Get(customerID).Items.Clear();
            Print(customerID, "items cleared");
            return true;
        }

        public bool UploadItem(int customerID, String category, String itemCode, String description, String picture, bool bom, int qty1, int qty2, int qty3, int qty4, int qty1Booked, int qty2Booked, int qty3Booked, int qty4Booked)
        {
            String item = itemCode + " | " + category + " | " + description + " | " + picture + " | bom " + bom
                          + " | qty " + qty1 + " " + qty2 + " " + qty3 + " " + qty4
                          + " | booked " + qty1Booked + " " + qty2Booked + " " + qty3Booked + " " + qty4Booked;
            Get(customerID).Items[itemCode] = item;
            Print(customerID, "item " + item);
            return true;
        }

        public List<String> ListOutstandingOrders(int customerID)
        {
            return Get(customerID).Orders.ToList();
        }

        public void CompleteOutstandingOrder(String orderNumber)
        {
            foreach (KeyValuePair<int, Site> site in sites)
                if (site.Value.Orders.Remove(orderNumber))
                    Print(site.Key, "order " + orderNumber + " completed");
        }

        static void Main(string[] args)
        {
            // The address is the one the item lister's client reads from App.config.
            Uri address = new UploadServiceSoapClient().Endpoint.Address.Uri;
            ServiceHost host = new ServiceHost(new UploadService(args[0]));
            host.AddServiceEndpoint(typeof(UploadServiceSoap), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("Upload service stand-in listening on " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
