/*
 * Handler naming, in Class, the executor type to create by reflection.
 */
using System.Xml.Serialization;
using VALRELIO.Workflow.Common.Validators;

namespace VALRELIO.Workflow.Common.Actions
{
    public class TypeHandler : ValueChangedNotifier, IHandler
    {
        public string Class { get; set; }
    }
}
