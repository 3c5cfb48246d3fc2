/*
 * Client proxy for a SOAP web service with one Send operation. The constructor points it at the
 * endpoint stored in the application settings, and Send posts from, subject and body as one
 * wrapped document-literal call.
 */
namespace BravoLia.Wallpaper.CalteRio.email.bravolia
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Proxy of the vendor's e-mail web service; its address is the setting
    /// CalteRio_email_bravolia_Email.
    /// </summary>
    [DebuggerStepThrough, DesignerCategory("code"), WebServiceBinding(Name="EmailSoap", Namespace="http://www.vendor.example/email")]
    public class Email : SoapHttpClientProtocol
    {
        public Email()
        {
            this.Url = global::BravoLia.Wallpaper.Properties.Settings.Default.CalteRio_email_bravolia_Email;
        }

        [SoapDocumentMethod("http://www.vendor.example/email/Send", RequestNamespace="http://www.vendor.example/email", ResponseNamespace="http://www.vendor.example/email", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Send(string from, string subject, string body)
        {
            // Invoke serializes the three arguments in this order under the operation name.
            // Nothing here catches errors, so transport failures and SOAP faults reach the caller
            // as exceptions.
            this.Invoke("Send", new object[] { from, subject, body });
        }
    }
}
