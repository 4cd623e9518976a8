/*
 * Links objects into an ownership tree and derives paths and display names from it. Each object
 * records its owner and member name and, for items of a collection, the collection owner and the
 * item's key. ObjectPath and ObjectPathName walk up through the owners, joining each level with
 * the process path separator. ObjectPathName prefers validator names and resource-table names over
 * raw member names. Property change events raised on an object are also forwarded to each owner up
 * the chain.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using VALRELIO.Workflow.Common.Resources;

namespace VALRELIO.Workflow.Common.Validators
{
    public abstract class ValueChangedNotifier : IOwnerAware, IValueChangedNotifier
    {
        [XStreamOmitField]
        private IOwnerAware owner;

        [XStreamOmitField]
        private string memberName;

        [XStreamOmitField]
        private IOwnerAware groupOwner;   //属于集合的对象

        [XStreamOmitField]
        private Object groupMemberName;   //在集合中的Key


        private bool ignoreObjectPathName;

        /// <summary>
        /// 所有者
        /// </summary>
        public IOwnerAware Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// 成员名
        /// </summary>
        public String MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }

        /// <summary>
        /// 所属集合对象
        /// </summary>
        public IOwnerAware GroupOwner
        {
            get { return groupOwner; }
            set { groupOwner = value; }
        }

        /// <summary>
        /// 在集合中的Key
        /// </summary>
        public Object GroupMemberName
        {
            get { return groupMemberName; }
            set { groupMemberName = value; }
        }

        /// <summary>
        /// 获取验证程序名
        /// </summary>
        /// <returns></returns>
        public virtual string GetValidatorName()
        {
            return "";
        }

        /// <summary>
        /// 获取验证节点全名
        /// </summary>
        /// <returns></returns>
        public virtual string GetValidatorNodeFullName()
        {
            string rs = "";
            // Without an owner, or when the object is its own owner, this gives an empty string;
            // otherwise it gives the owner's full name. The self check stops endless recursion.
            if (this.owner != null && !Object.Equals(this, owner))
            {
                rs = owner.GetValidatorNodeFullName();
            }
            return rs;
        }

        /// <summary>
        /// 获取对象路径
        /// </summary>
        public string ObjectPath
        {
            get
            {
                StringBuilder rs = new StringBuilder(200);
                // Builds the owner's path, the separator, then MemberName; an object without an
                // owner gives just its MemberName.
                if (this.owner != null && !Object.Equals(this, owner))
                {
                    rs.Append(this.owner.ObjectPath);
                    rs.Append(ProcessPath.ProcessPathSeparator);
                }
                rs.Append(MemberName);

                return rs.ToString();
            }
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        public string ObjectPathName
        {
            get
            {
                StringBuilder rs = new StringBuilder(200);
                bool addFlag = (this.owner != null && !Object.Equals(this, owner));
                if (addFlag)
                {
                    rs.Append(this.owner.ObjectPathName);
                }

                string path = null;
                // With IgnoreObjectPathName set, this level adds no name and only the owner's part
                // remains.
                if (!IgnoreObjectPathName)
                {
                    if (GroupOwner == null)
                    {
                        #region 设置名称
                        //设置名称
                        path = GetValidatorName();
                        // The lookup key is the full name of the type declaring the MemberName
                        // property, a dot, and the member name. The owner's type must have a
                        // public property by that name, since GetProperty otherwise returns null.
                        if (string.IsNullOrEmpty(path))
                        {
                            if (addFlag)
                            {
                                path = ProcessValidationNameResources.GetNameResources(Owner.GetType().GetProperty(MemberName).DeclaringType.FullName + "." + MemberName);
                            }
                        }
                        // Falls back to MemberName; the ProcessPathNull marker yields an empty
                        // name, so this level is left out.
                        path = string.IsNullOrEmpty(path) ? MemberName : path == ProcessPath.ProcessPathNull ? "" : path; //特殊，则忽略
                        #endregion
                    }
                    else //设置集合元素路径
                    {
                        path = GetValidatorName();
                        if (string.IsNullOrEmpty(path))
                        {
                            //GroupOwner 在父类属性的XXXList的属性中
                            string listPropertyName = MemberName.Substring(0, MemberName.LastIndexOf(GroupMemberName.ToString()) - (GroupMemberName is string ? 2 : 1));
                            string namepath = ProcessValidationNameResources.GetNameResources(Owner.GetType().GetProperty(listPropertyName).DeclaringType.FullName + "." + listPropertyName);
                            namepath = string.IsNullOrEmpty(namepath) ? listPropertyName : namepath;

                            //修改为显示值，这样才能方便找到失败的行对应的对象在哪里
                            string mName = GroupMemberName.ToString();
                            string mNamePath = "";
                            // An owner-aware key shows its validator name or, failing that, a
                            // resource name for its property; other keys are looked up under the
                            // process key prefix.
                            if (GroupMemberName is IOwnerAware)
                            {
                                IOwnerAware groupValidator = (IOwnerAware)GroupMemberName; //使用这个对象的验证器名称会更合适
                                mNamePath = groupValidator.GetValidatorName();
                                if (string.IsNullOrEmpty(mNamePath))
                                {
                                    //这部分应该用如下名字，因为它后面都要减去用户定义名的部分
                                    mNamePath = ProcessValidationNameResources.GetNameResources(groupValidator.GetType().GetProperty(mName).DeclaringType.FullName + "." + mName);
                                }
                            }
                            else
                            {
                                mNamePath = ProcessValidationNameResources.GetNameResources(ProcessPath.ProcessKeyPrefix + "." + mName);
                            }
                            // Unresolved keys show as written, string keys in double quotes,
                            // giving e.g. Items["abc"] when neither name has a resource entry.
                            mNamePath = string.IsNullOrEmpty(mNamePath) ? (GroupMemberName is string ? "\"" + mName + "\"" : mName) : mNamePath;

                            path = namepath + "[" + mNamePath + "]";
                        }
                    }
                }

                // The separator after the owner's part is added here only when the owner does not
                // ignore its own name and this level has a name. Otherwise the step below adds it
                // as needed.
                if (addFlag)
                {
                    if (owner != null)
                    {
                        if (!owner.IgnoreObjectPathName)
                        {
                            if (!string.IsNullOrEmpty(path))
                            {
                                rs.Append(ProcessPath.ProcessPathSeparator);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(path))
                        {
                            rs.Append(ProcessPath.ProcessPathSeparator);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(path))
                {
                    // A path that already starts with the separator, or follows one, is appended as
                    // it is, to avoid doubling. Substring throws if the path is shorter than the separator.
                    if (rs.Length == 0 || rs.ToString().EndsWith(ProcessPath.ProcessPathSeparator) || path.Substring(0, ProcessPath.ProcessPathSeparator.Length) == ProcessPath.ProcessPathSeparator)
                    {
                        rs.Append(path);
                    }
                    else
                    {
                        rs.Append(ProcessPath.ProcessPathSeparator + path);
                    }
                }

                return rs.ToString();
            }
        }

        /// <summary>
        /// 是否忽略对象名称
        /// </summary>
        public bool IgnoreObjectPathName
        {
            get { return ignoreObjectPathName; }
            set { ignoreObjectPathName = value; }
        }

        /// <summary>
        /// 业务对象成员值发生了变化
        /// </summary>
        /// <param name="oldValue">原来的值</param>
        /// <param name="newValue">当前的值</param>
        /// <param name="memberName">成员名称</param>
        protected void OnProcessObjectFieldChanged(IOwnerAware oldValue, IOwnerAware newValue, string memberName)
        {
            // Detaches the replaced child and attaches the new one under this object, keeping the
            // tree consistent when a child property is reassigned. Group fields are left
            // unchanged.
            if (oldValue != null)
            {
                oldValue.Owner = null;
                oldValue.MemberName = null;
            }

            if (newValue != null)
            {
                newValue.Owner = this;
                newValue.MemberName = memberName;
            }
        }

        /// <summary>
        /// 克隆拥有对象
        /// </summary>
        /// <param name="target"></param>
        public void CloneOwnerTo(IOwnerAware target)
        {
            if (target != null)
            {    
                // Copies only the four linkage fields; IgnoreObjectPathName and event subscribers
                // stay with the source.
                target.Owner = this.Owner;
                target.MemberName = this.MemberName;
                target.GroupOwner = this.GroupOwner;
                target.GroupMemberName = this.GroupMemberName;
            }
        }

        /// <summary>
        /// 通知是否已允许
        /// </summary>
        public virtual bool NotifyEnabled
        {
            get
            {
                // True only when an owner exists, is a notifier and is itself enabled, so the
                // answer comes from higher up the chain. An object without an owner gives false
                // unless a subclass overrides this.
                return this.Owner != null && this.Owner is IValueChangedNotifier && ((IValueChangedNotifier)this.Owner).NotifyEnabled;
            }
        }

        /// <summary>
        /// 值发生改变
        /// </summary>
        public event PropertyChangedHandler PropertyChanged;

        /// <summary>
        /// 触发属性发生了改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FirePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Local subscribers run first, then the call goes to the owner with the original
            // sender and arguments, so every ancestor sees the object where the change began.
            // NotifyEnabled is not consulted here.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(sender, e);
            }

            if (this.Owner != null && this.Owner is IValueChangedNotifier)
            {
                ((IValueChangedNotifier)this.Owner).FirePropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// 检测属性值发生了变化
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="oldValue">原值</param>
        /// <param name="newValue">新值</param>
        protected void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            // Object.Equals handles nulls, so a change from null to null raises nothing, while
            // null to a value does.
            if (Object.Equals(oldValue, newValue))
            {
                return;
            }
            this.FirePropertyChanged(this, new PropertyChangedEventArgs(propertyName, oldValue, newValue));
        }
    }
}
