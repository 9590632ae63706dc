using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WiFi_TH.cloudservice
{
    /// <summary>
    /// Client of the Cloud web service (cloudservice.asmx), in the form of generated SOAP client
    /// code: the caller sets Url to globalclass.cloudUrl + "/cloudservice.asmx".
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CloudServiceSoap", Namespace = "http://tempuri.org/")]
    public class CloudService : SoapHttpClientProtocol
    {
        public CloudService()
        {
            this.Url = globalclass.cloudUrl + "/cloudservice.asmx";
        }

        /// <summary>
        /// One row: user id (0 or less when the email and password are not known), account id,
        /// account name, the user's name, account type id.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/LogIn", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable LogIn(string apiKey, string email, string password)
        {
            object[] results = this.Invoke("LogIn", new object[] { apiKey, email, password });
            return (DataTable)results[0];
        }

        /// <summary>
        /// Registers a sensor with the account; the new sensor id, or -1 to -7 when refused.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/AddSensorNew", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddSensorNew(string apiKey, string sensorName, string macAddress, string sensorType, string ssid, string firmwareVersion,
            int accountId, int userId, int probeType, int noProbes, int probeType2, int noProbes2, short alertVolume, short alertSound)
        {
            object[] results = this.Invoke("AddSensorNew", new object[] { apiKey, sensorName, macAddress, sensorType, ssid, firmwareVersion,
                accountId, userId, probeType, noProbes, probeType2, noProbes2, alertVolume, alertSound });
            return (int)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/RemoveSensor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveSensor(string apiKey, int sensorId)
        {
            this.Invoke("RemoveSensor", new object[] { apiKey, sensorId });
        }
    }
}
