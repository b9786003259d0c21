// Stand-in for the maker's SDK life cycle (namespace PelteNixSDK), which can't be had: the
// execution order attribute, the init events, and the attacher base of the SDK's managers.
// GameManagerBase runs the life cycle once the scene has started.
using System;
using UnityEngine;

namespace PelteNixSDK
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecutionOrderAttribute : Attribute
    {
        public int Order;

        public ExecutionOrderAttribute(int i_Order)
        {
            Order = i_Order;
        }
    }

    public interface IInitializationEvents
    {
        void OnInit_AppLaunch();
        void OnInit_Init();
    }

    public class LifeCycleAttacher : MonoBehaviour
    {
        internal int ExecutionOrder { get { return GetExecutionOrder(); } }

        /// <summary>
        /// The class's ExecutionOrder, else 0.
        /// </summary>
        protected virtual int GetExecutionOrder()
        {
            ExecutionOrderAttribute attribute = (ExecutionOrderAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ExecutionOrderAttribute));
            return attribute != null ? attribute.Order : 0;
        }
    }
}
