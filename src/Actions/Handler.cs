using System.Xml.Serialization;
using VALRELIO.Workflow.Common.Validators;

namespace VALRELIO.Workflow.Common.Actions
{
    /// <summary>
    /// 监听处理器
    /// </summary>
    public class Handler : ValueChangedNotifier, IHandler
    {
    }
}
