/*
 * XML mapping of one listener element: its action and when attributes, plus a handlers list of
 * handler class names. Handlers stays null when the element has no handlers list.
 */
using System;
using System.Xml.Serialization;

namespace VALRELIO.Workflow.Common.Config
{
    [XmlType("listener")]
    public class ListenerConfig
    {
        private HandlerConfig[] handlers;

        [XmlAttribute("action")]
        public string Action { get; set; }

        [XmlAttribute("when")]
        public string When { get; set; }

        [XmlArray("handlers")]
        [XmlArrayItem("handler")]
        public HandlerConfig[] Handlers 
        {
            set { handlers = value; }
            get { return this.handlers; }
        }
    }
}
