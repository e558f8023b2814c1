/*
 * In Awake, finds every instance method declared on the runtime type and invokes each one carrying
 * FactorySetter. Here that sets BehaviourComponentFactory.Instance to a new
 * VuforiaBehaviourComponentFactory.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public class ComponentFactoryStarterBehaviour : MonoBehaviour
    {
        void Awake()
        {
            List<MethodInfo> allMethodsOfClass = this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).ToList();
            // DeclaredOnly limits both lists to methods declared on the runtime type itself, not
            // inherited ones.
            allMethodsOfClass.AddRange(this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly));
            foreach (MethodInfo method in allMethodsOfClass)
            {
                foreach (System.Attribute attribute in method.GetCustomAttributes(true))
                {
                    if (attribute is FactorySetter)
                    {
                        // Binding to Action requires a marked method to take no parameters and
                        // return void.
                        Action methodToRun = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                        if (methodToRun != null)
                        {
                            methodToRun();
                        }
                    }
                }
            }
        }

        [FactorySetter]
        private void SetBehaviourComponentFactory()
        {
            Debug.Log("Setting BehaviourComponentFactory");
            // Replaces whatever factory instance was set before.
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
        }
    }
}
