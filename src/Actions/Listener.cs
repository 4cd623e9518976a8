/*
 * Holds one listener: the action name it matches, the When tag and an ordered list of handlers.
 * LoadFromConfig fills these from a ListenerConfig, turning each configured handler class name
 * into a TypeHandler that is resolved only when it runs.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VALRELIO.Runtime.Config;
using VALRELIO.Workflow.Common.Validators;
using VALRELIO.Workflow.Common.Config;

namespace VALRELIO.Workflow.Common.Actions
{
    public class Listener : ValueChangedNotifier, IListener
    {
        private string _action;
        private string _when;
        /// <summary>
        /// Created empty; AddHandler and LoadFromConfig append to it, so the order of adding is the
        /// order in which the handlers run.
        /// </summary>
        private List<IHandler> _handlers = new List<IHandler>();

        /// <summary>
        /// 动作名
        /// </summary>
        public string Action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }

        /// <summary>
        /// 触发时间轴
        /// </summary>
        public string When
        {
            get
            {
                return _when;
            }
            set
            {
                _when = value;
            }
        }

        /// <summary>
        /// 监听处理器
        /// </summary>
        public void AddHandler(IHandler handler)
        {
            this._handlers.Add(handler);
        }

        /// <summary>
        /// 监听处理器
        /// </summary>
        public List<IHandler> Handlers
        {
            get
            {
                return this._handlers;
            }
        }

        public void LoadFromConfig(ListenerConfig config)
        {
            this.Action = config.Action;
            this.When = config.When;

            // config.Handlers must be non-null; loading the same config twice appends its handlers
            // a second time.
            for (int i = 0; i < config.Handlers.Length; i++)
            {
               // Only the class name is copied; the executor type behind it is resolved later, by
               // the listener executor.
               TypeHandler th = new TypeHandler();
               th.Class = config.Handlers[i].Class;
               this.Handlers.Add(th);
            }
        }

    }
}
