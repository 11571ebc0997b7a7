/*
 * Runs a target's named methods on the game's own time. Update adds each frame's deltaTime to Now,
 * then fires every call whose Next time has come, in registration order, and sets that call due
 * again Rate seconds later. Methods are found by reflection, and XCancelInvoke drops every call of
 * a target.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The game clock; calls named methods of a target first after a delay, then at a fixed rate, in
    /// the order they were registered.
    /// </summary>
    public class Clock : MonoBehaviour
    {
        public float Now;

        private class Call
        {
            public MonoBehaviour Target;
            public MethodInfo Method;
            public float Next;
            public float Rate;
        }

        private List<Call> calls = new List<Call>();

        public void XInvokeRepeating(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            calls.Add(new Call { Target = target, Method = method, Next = Now + time, Rate = repeatRate });
        }

        public void XCancelInvoke(MonoBehaviour target)
        {
            calls.RemoveAll(call => call.Target == target);
        }

        private void Update()
        {
            Now += Time.deltaTime;
            for (int i = 0; i < calls.Count; i++)
            {
                if (calls[i].Next <= Now)
                {
                    // Next moves one Rate per Update, so each call fires at most once a frame;
                    // with Now 2, time 0.5 and rate 1 it fires at 2.5, then at 3.5.
                    calls[i].Next += calls[i].Rate;
                    calls[i].Method.Invoke(calls[i].Target, null);
                }
            }
        }
    }
}
