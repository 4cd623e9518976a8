/*
 * Describes a node in a chain of owners for validation. Each node can point to an Owner and a
 * GroupOwner and carries its member names. It exposes an object path and validator names.
 */
namespace VALRELIO.Workflow.Common.Validators
{
    public interface IOwnerAware
    {
        /// <summary>
        /// 节点属主对象
        /// </summary>
        IOwnerAware Owner { get; set; }
        IOwnerAware GroupOwner { get; set; }

        /// <summary>
        /// 本节点名称
        /// </summary>
        string MemberName { get; set; }

        /// <summary>
        /// Unlike MemberName, GroupMemberName is typed object, so it accepts any value rather than
        /// only a string.
        /// </summary>
        object GroupMemberName { get; set; }

        string ObjectPath { get; }

        string GetValidatorName();

        string GetValidatorNodeFullName();

        string ObjectPathName { get; }

        bool IgnoreObjectPathName { get; set; }

        /// <summary>
        /// 产生副本后，属性丢失。
        ///  
        /// 调用此方法解决属性丢失的问题
        /// </summary>
        /// <param name="target"></param>
        void CloneOwnerTo(IOwnerAware target);
    }
}
