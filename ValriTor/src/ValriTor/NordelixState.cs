/*
 * Root of the state hierarchy. Each instance gets a fresh GUID string as UID, plus free State and
 * Tag objects. UID has only a getter, so XmlSerializer does not write it, and a deserialized
 * instance gets a new one.
 */
using System;
using System.Xml.Serialization;

namespace ValriTor
{
    [Serializable()]
    public class NordelixState
    {
        private readonly string _UID;

        public NordelixState()
        {
            _UID = Guid.NewGuid().ToString();
        }

        public string UID
        {
            get { return _UID; }
        }

        public object State { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}{2}", UID, State, (Tag != null ? (" " + Tag) : ""));
        }
    }
}
