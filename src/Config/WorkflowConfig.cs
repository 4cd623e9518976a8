/*
 * Holds the workflow configuration section, with listeners and message settings mapped from XML.
 * The static constructor loads the section once through the configuration manager. Instance
 * returns that section. If none was loaded, it creates and keeps an empty instance whose Listeners
 * and Message are null, which callers such as the action executor must tolerate.
 */
using VALRELIO.Runtime.Config;
using System.Xml.Serialization;
using VALRELIO.Workflow.Common;
using VALRELIO.Runtime.Common.Logging;

namespace VALRELIO.Workflow.Common.Config
{
    [Section("workflow")]
    [XmlRoot("workflow", Namespace = "http://schemas.vendor.example/valrelio/6.0/xsd")]
    public class WorkflowConfig : VALRELIOConfigurationSection
    {
        private static WorkflowConfig _instance;

        static WorkflowConfig()
        {
            _instance = VALRELIOConfigurationManager.GetSection<WorkflowConfig>();
        }

        public static WorkflowConfig Instance()
        {
            if (_instance == null)
            {
                _instance = new WorkflowConfig();
            }
            return _instance;
        }

        public override string SectionName
        {
            get { return "workflow"; }
        }

        [XmlArray("listeners")]
        [XmlArrayItem("listener")]
        public ListenerConfig[] Listeners { get; set; }


        [XmlElement("message")]
        public MessageConfig Message { get; set; }
    }
}
