/*
 * Posts a mail body to the service's mail endpoint with the service token and reports the server's
 * success flag.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;
using Newtonsoft.Json;
using zennorex.Core.Services;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.MailService))]

namespace zennorex.Core
{
    public class MailService : RestService, IMailService
    {
        public async Task<bool> SendMailAsync(string MailBody, bool errorMail = false, bool genericError = false)
        {
            string path = Constants.CDPService_Mail;
            if(errorMail){
                path = Constants.CDPService_ErrorMail;
                if(genericError) {
                    // The flag is appended as text, so the error path ends in "true" or "false".
                    path += "true";
                }
                else {
                    path += "false";
                }
            }
            Dictionary<string,string> response  = await RequestForPath<Dictionary<string,string>>(Constants.CDPService_URL + path, null, "POST", MailBody, Constants.CDPService_TOKEN); 
            
            // A response without a "success" key throws KeyNotFoundException, and a null value
            // converts to false.
            return Convert.ToBoolean(response["success"]);
        }
    }
}
