/*
 * Runs one action against the PDM server and turns its outcome into a response file plus an exit
 * code. The static Execute builds an instance from the call state and stores the instance's return
 * value in Options.Result. The instance logs in with the state's credentials and, if that works,
 * reads the request XML from ExMapDir and sends it as the Content of a "NordelixCallServerAddin"
 * method item. The answer text, or a fault built from a failed item or a caught exception, is
 * written as the response file for the action. The code is 0 when the try block finishes and 2
 * when it throws.
 */
using System;
using System.Linq;
using System.IO;
using Aras.LORDEREL;
using ValriTor;

namespace ValriTor.NordelixArasSoapClient
{
    public class SoapClient : NordelixCommonClient
    {
        [System.Serializable()]
        public class SoapClientCallState : NordelixArasMethodCallState
        {
            public string RequestFileName { get; set; }

            public string AdditionalInfo { get; set; }

            public int DebugTraceLevel { get; set; }

            public string AsyncCall { get; set; }

            public int MaxNumberOfNodes { get; set; }

            public int NumberOfParallelRequests { get; set; }

            public string ParamsStr { get; set; }

            public override string ToString()
            {
                return String.Format(" {0} {1} {2}", base.ToString(), this.Action, this.RequestFileName);
            }
        }

        private readonly SoapClientCallState _Options;

        public static void Execute(NordelixSession Session, NordelixMethodCallState Options)
        {
            // Options must really be a SoapClientCallState, or this cast throws
            // InvalidCastException before any login or file work is done.
            SoapClient sc = new SoapClient(Session, (SoapClientCallState)Options);
            Options.Result = sc.Execute();
        }

        private SoapClient(NordelixSession Session, SoapClientCallState Options)
            : base(Session)
        {
            _Options = Options;
        }

        private int Execute()
        {
            Item innovatorResult = null;
            Session.SetLogFile(this._Options.LogDirectory, "NordelixSoapClientLog.txt");
            NordelixArasCommon.XmlUtil xmlUtil = new NordelixArasCommon.XmlUtil();
            xmlUtil.SetDebugWriter(Session._DebugWriter);
            String responseXmlString = string.Empty;
            try
            {
                // Path.Combine returns RequestFileName unchanged when it is an absolute path;
                // otherwise ExMapDir "C:\Map" and "Req.xml" give "C:\Map\Req.xml".
                string requestFilePath = Path.Combine(this._Options.ExMapDir, this._Options.RequestFileName);
                Session.Log(this._Options.Action + " RequestFilePath:'" + requestFilePath + "'");
                bool isLoginAction = (this._Options.Action == "Login");
                // The last argument is false only for the "Login" action and true for every other
                // action.
                innovatorResult = Session.Login(this._Options.User, this._Options.Password, this._Options.AdditionalLoginArgumentsXml, this._Options.SoapTargetUrl, !isLoginAction);
                // A null result and an error item are treated alike: a fault goes into the
                // response text, and the request file is neither read nor sent.
                if (innovatorResult == null || innovatorResult.isError())
                {
                    AddSoapFaultResponse(innovatorResult, ref responseXmlString);
                }
                else
                {
                    // load XML from file:
                    string requestXmlString;
                    // A missing request file makes FileMode.Open throw, which the general catch
                    // turns into a fault response and return code 2.
                    using (FileStream fs = new FileStream(requestFilePath, FileMode.Open, FileAccess.Read))
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        requestXmlString = sr.ReadToEnd();
                    }
                    Item nordelixCallServerAddin = Session.InnovatorObj.newItem("Method", "NordelixCallServerAddin");
                    nordelixCallServerAddin.setProperty("Content", requestXmlString);
                    Session.Log("SendPdmRequest " + this._Options.Action, true);
                    innovatorResult = nordelixCallServerAddin.apply();
                    Session.Log("GotPdmResponse " + this._Options.Action, true);
                    if (innovatorResult == null || innovatorResult.isError())
                    {
                        AddSoapFaultResponse(innovatorResult, ref responseXmlString);
                    }
                    else
                    {
                        responseXmlString = innovatorResult.getResult();
                    }
                }

                // The response file is written on the success path and on the fault path alike. A
                // false return raises an ApplicationException, so the first catch writes the file
                // a second time and returns 2.
                if (!Session.WriteResponseFile(this._Options.Action, this._Options.ExMapDir, responseXmlString))
                {
                    throw new ApplicationException("NordelixSoapClient.Execute -> response file of " + this._Options.Action + " not written");
                }
                // CheckItem runs only after the response file is written, so an exception from it
                // still leaves that file in place but changes the return code to 2.
                Session.CheckItem(innovatorResult, "NordelixSoapClient.Execute -> " + this._Options.Action);
            }
            catch (System.ApplicationException ex)
            {
                Session.Log("SoapClient.Execute -> caught ApplicationException:'" + ex.ToString() + "'");
                // If the item already holds an error, the fault built from it is kept and the
                // exception is only logged; otherwise the exception itself becomes the fault.
                if (innovatorResult == null || !innovatorResult.isError())
                {
                    AddSoapFaultResponse(ex, ref responseXmlString);
                }
                // The result of this write is not checked, so the method returns 2 whether or not
                // the file gets written.
                Session.WriteResponseFile(this._Options.Action, this._Options.ExMapDir, responseXmlString);
                return 2;
            }
            catch (System.Exception ex)
            {
                Session.Log("SoapClient.Execute -> caught Exception:'" + ex.ToString() + "'");
                if (innovatorResult == null || !innovatorResult.isError())
                {
                    AddSoapFaultResponse(ex, ref responseXmlString);
                }
                Session.WriteResponseFile(this._Options.Action, this._Options.ExMapDir, responseXmlString);
                return 2;
            }
            finally
            {
                // The debug writer is flushed on every exit, so log lines written before a failure
                // reach the file.
                if (Session != null)
                {
                    if (Session._DebugWriter != null)
                    {
                        Session._DebugWriter.Flush();
                    }
                }
            }
            return 0;
        }
    }
}
