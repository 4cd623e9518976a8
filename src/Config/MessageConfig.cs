/*
 * XML mapping of the message element: an enabled flag and a mode string, both taken from its
 * attributes.
 */
using VALRELIO.Runtime.Config;
using System.Xml.Serialization;

namespace VALRELIO.Workflow.Common.Config
{
    [XmlType("message")]
    public class MessageConfig
    {
        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get;
            set;
        }

        [XmlAttribute("mode")]
        public string Mode
        {
            get;
            set;
        }
    }
}
