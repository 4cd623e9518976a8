/*
 * XML mapping of a handler element whose class attribute names an executor type.
 */
using System.Xml.Serialization;

namespace VALRELIO.Workflow.Common.Config
{
    [XmlType("handler")]
    public class HandlerConfig
    {
        [XmlAttribute("class")]
        public string Class { get; set; }
    }
}
