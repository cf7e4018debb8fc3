/*
 * Base for call states that name the method to run, either as a delegate taking the session and
 * this state or as the method's full name in a string. The delegate is excluded from XML
 * serialization, so only MethodName survives a round trip. The method writes its return code into
 * Result, and ToString shows "---" when no delegate is set.
 */
using System;
using System.Xml.Serialization;

namespace ValriTor
{
    [Serializable]
    public abstract class NordelixMethodCallState : NordelixState
    {
        public delegate void NordelixMethod(NordelixSession session, NordelixMethodCallState callState);

        [XmlIgnore()]
        public NordelixMethod Method { get; set; }

        /// <summary>
        /// The full name of the static method to run when Method is null, for example
        /// "ValriTor.NordelixArasSoapClient.SoapClient.Execute".
        /// </summary>
        public string MethodName { get; set; }

        public int Result { get; set; }

        public string LogDirectory { get; set; }

        public override string ToString()
        {
            string method = "---";
            if (Method != null)
            {
                method = string.Format("{0} : {1}", Method.Method.DeclaringType.ToString(), Method.Method.ToString());
            }

            return string.Format("{0} '{1}'", base.ToString(), method);
        }
    }
}
