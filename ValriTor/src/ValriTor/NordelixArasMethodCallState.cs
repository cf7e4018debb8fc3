/*
 * Adds the connection and exchange-directory settings that client call states share: target URL,
 * credentials, extra login arguments, exchange directory, debug flag and action. ToString extends
 * the base text with URL, user and exchange directory, leaving the password out.
 */
using System;
using System.Xml.Serialization;

namespace ValriTor
{
    [Serializable]
    public abstract class NordelixArasMethodCallState : NordelixMethodCallState
    {
        public string SoapTargetUrl { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string AdditionalLoginArgumentsXml { get; set; }

        public string ExMapDir { get; set; }

        public string Debug { get; set; }

        public string Action { get; set; }

        public override string ToString()
        {
            return string.Format(" {0} {1} {2} {3}", base.ToString(), SoapTargetUrl, User, ExMapDir);
        }
    }
}
