/*
 * Declares the SOAP contract of the website upload service and a client that sends each operation
 * over a WCF channel. Every client method goes through Call. Call clears the thread's
 * SynchronizationContext for the length of the channel call and restores it afterwards, even when
 * the call throws. The void operations use an overload that adapts an Action to the generic Call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace PastelItemListing.WebsiteUpload
{
    /// <summary>
    /// The customers' website upload service. Its endpoint is the UploadServiceSoap client
    /// endpoint in App.config.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "WebsiteUpload.UploadServiceSoap")]
    public interface UploadServiceSoap
    {
        [OperationContract]
        bool GetWebsiteStatus(int customerID);

        [OperationContract]
        void SetWebsiteStatus(bool status, int customerID);

        [OperationContract]
        bool GetUploadStatus(int customerID);

        [OperationContract]
        void SetUploadStatus(int customerID);

        [OperationContract]
        void UploadComplete(int customerID);

        [OperationContract]
        bool ClearItems(int customerID);

        /// <summary>
        /// The arguments are matched only by position, so qty1 to qty4 and qty1Booked to qty4Booked
        /// must be passed in the same order wherever this is called.
        /// </summary>
        [OperationContract]
        bool UploadItem(int customerID, String category, String itemCode, String description, String picture, bool bom, int qty1, int qty2, int qty3, int qty4, int qty1Booked, int qty2Booked, int qty3Booked, int qty4Booked);

        [OperationContract]
        List<String> ListOutstandingOrders(int customerID);

        [OperationContract]
        void CompleteOutstandingOrder(String orderNumber);
    }

    /// <summary>
    /// The parameterless constructor takes its endpoint from the application configuration entry
    /// whose contract matches the ConfigurationName above. The tests build one this way to read the
    /// same address the form uses.
    /// </summary>
    public class UploadServiceSoapClient : ClientBase<UploadServiceSoap>, UploadServiceSoap
    {
        public UploadServiceSoapClient()
        {
        }

        /// <summary>
        /// Makes a call without the caller's synchronization context. Under Mono a call made on the
        /// UI thread can otherwise wait forever for a completion posted back to that thread.
        /// </summary>
        T Call<T>(Func<UploadServiceSoap, T> operation)
        {
            // The current context is saved before it is cleared so that the finally block can put
            // back exactly what the caller had, including null.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // Channel is ClientBase's proxy, and it opens on first use. A fault or
                // communication error here propagates to the caller after the context is restored.
                return operation(Channel);
            }
            finally
            {
                // Without this restore, UI code that runs after the call would lose its context,
                // and later awaits or posts from that thread would not return to it.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        void Call(Action<UploadServiceSoap> operation)
        {
            // The true value only satisfies the generic signature and is discarded, so void
            // operations get the same context handling as those that return a value.
            Call<bool>(channel => { operation(channel); return true; });
        }

        public bool GetWebsiteStatus(int customerID)
        {
            return Call(channel => channel.GetWebsiteStatus(customerID));
        }

        public void SetWebsiteStatus(bool status, int customerID)
        {
            Call(channel => channel.SetWebsiteStatus(status, customerID));
        }

        public bool GetUploadStatus(int customerID)
        {
            return Call(channel => channel.GetUploadStatus(customerID));
        }

        public void SetUploadStatus(int customerID)
        {
            Call(channel => channel.SetUploadStatus(customerID));
        }

        public void UploadComplete(int customerID)
        {
            Call(channel => channel.UploadComplete(customerID));
        }

        public bool ClearItems(int customerID)
        {
            return Call(channel => channel.ClearItems(customerID));
        }

        public bool UploadItem(int customerID, String category, String itemCode, String description, String picture, bool bom, int qty1, int qty2, int qty3, int qty4, int qty1Booked, int qty2Booked, int qty3Booked, int qty4Booked)
        {
            return Call(channel => channel.UploadItem(customerID, category, itemCode, description, picture, bom, qty1, qty2, qty3, qty4, qty1Booked, qty2Booked, qty3Booked, qty4Booked));
        }

        public List<String> ListOutstandingOrders(int customerID)
        {
            // The list is whatever the channel deserialised. The client keeps no copy of it or
            // cache of it.
            return Call(channel => channel.ListOutstandingOrders(customerID));
        }

        public void CompleteOutstandingOrder(String orderNumber)
        {
            Call(channel => channel.CompleteOutstandingOrder(orderNumber));
        }
    }
}
