using System;
using System.Collections.Generic;
using System.ServiceModel;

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

        [OperationContract]
        bool UploadItem(int customerID, String category, String itemCode, String description, String picture, bool bom, int qty1, int qty2, int qty3, int qty4, int qty1Booked, int qty2Booked, int qty3Booked, int qty4Booked);

        [OperationContract]
        List<String> ListOutstandingOrders(int customerID);

        [OperationContract]
        void CompleteOutstandingOrder(String orderNumber);
    }

    public class UploadServiceSoapClient : ClientBase<UploadServiceSoap>, UploadServiceSoap
    {
        public UploadServiceSoapClient()
        {
        }

        public bool GetWebsiteStatus(int customerID)
        {
            return Channel.GetWebsiteStatus(customerID);
        }

        public void SetWebsiteStatus(bool status, int customerID)
        {
            Channel.SetWebsiteStatus(status, customerID);
        }

        public bool GetUploadStatus(int customerID)
        {
            return Channel.GetUploadStatus(customerID);
        }

        public void SetUploadStatus(int customerID)
        {
            Channel.SetUploadStatus(customerID);
        }

        public void UploadComplete(int customerID)
        {
            Channel.UploadComplete(customerID);
        }

        public bool ClearItems(int customerID)
        {
            return Channel.ClearItems(customerID);
        }

        public bool UploadItem(int customerID, String category, String itemCode, String description, String picture, bool bom, int qty1, int qty2, int qty3, int qty4, int qty1Booked, int qty2Booked, int qty3Booked, int qty4Booked)
        {
            return Channel.UploadItem(customerID, category, itemCode, description, picture, bom, qty1, qty2, qty3, qty4, qty1Booked, qty2Booked, qty3Booked, qty4Booked);
        }

        public List<String> ListOutstandingOrders(int customerID)
        {
            return Channel.ListOutstandingOrders(customerID);
        }

        public void CompleteOutstandingOrder(String orderNumber)
        {
            Channel.CompleteOutstandingOrder(orderNumber);
        }
    }
}
