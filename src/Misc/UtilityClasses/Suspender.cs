/*
 * Defers an action while a nesting counter is above zero and runs it when a Resume brings the
 * counter back to zero, but only if MarkHit was called in between. Suspend raises the counter,
 * Resume lowers it and may fire, Resume_NoAction lowers it without firing, and Reset clears the
 * counter and the hit. MarkHit keeps copies of its arguments, which the argument-taking action
 * receives on resume; they are released afterwards. ResumeAll resumes several suspenders and
 * collects those whose action threw.
 */
using System;
using Misc;
using System.Collections.Generic;
using Misc.Exceptions;
using Misc.Arrays;
using Misc.Copying;
using Misc.Text.Formatters;

namespace Misc.UtilityClasses
{
    public class Suspender
    {
        /// <summary>
        /// Nesting depth; only a Resume that brings it to zero can fire the action.
        /// </summary>
        int m_suspendCtr = 0;
        /// <summary>
        /// Set by MarkHit and cleared when Resume or Resume_NoAction reaches zero, or by Reset.
        /// </summary>
        bool m_hit = false;

        System.Action m_action;
        System.Action<object[]> m_actionWithArguments;

        string m_name;

        /// <summary>
        /// Copies taken at the latest MarkHit; a newer hit replaces them, so only the last
        /// arguments reach the action.
        /// </summary>
        object[] m_oLastArgumentsOnHit;
        public object[] _LastArgumentsOnHit { get { return m_oLastArgumentsOnHit; } }

        public Suspender(System.Action action)
        {
            m_action = action;
            // This type::method name is what ResumeAll lists when this suspender's action fails.
            m_name = action.Method.DeclaringType.Name + "::" + action.Method.Name;
        }

        public Suspender(System.Action<object[]> actionWithArguments)
        {
            m_actionWithArguments = actionWithArguments;
            m_name = m_actionWithArguments.Method.DeclaringType.Name + "::" + m_actionWithArguments.Method.Name;
        }

        public override string ToString()
        {
            return m_name + "; suspendCtr = " + m_suspendCtr;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="arguments"></param>
        public void MarkHit(params object[] arguments)
        {
            // MarkHit does not check Suspended; the hit is acted on only by a later Resume that
            // brings the counter to zero.
            m_hit = true;

            RemoveLastArgumentsOnHit();
            // Cloning the array gives the right length. Each slot is then replaced by a clone, an
            // ICopyable copy, or the original reference.
            m_oLastArgumentsOnHit = (object[]) arguments.Clone();
            for (int i = 0; i < arguments.Length; i++)
            {
                ICloneable arg = arguments[i] as ICloneable;
                if (arg != null)
                {
                    m_oLastArgumentsOnHit[i] = arg.Clone();
                    continue;
                }
                ICopyable icArg = arguments[i] as ICopyable;
                if (icArg != null)
                {
                    m_oLastArgumentsOnHit[i] = icArg.getCopy_();
                    continue;
                }
                m_oLastArgumentsOnHit[i] = arguments[i];
            }
        }

        void RemoveLastArgumentsOnHit()
        {
            if (m_oLastArgumentsOnHit!=null)
            {
                for (int i = 0; i < m_oLastArgumentsOnHit.Length; i++)
                {
                    object o = m_oLastArgumentsOnHit[i];

                    IDisposable idO = o as IDisposable;
                    // Only stored objects that are ICloneable or ICopyable are disposed, which are
                    // the copies MarkHit made; plain references stay with the caller and are only
                    // dropped.
                    if (idO != null && (o is ICloneable || o is ICopyable))
                    {
                        try
                        {
                            idO.Dispose();

                        }
                        catch (Exception err)
                        {
                            // DefaultExceptionHandler.Handle decides whether a dispose error is
                            // rethrown or absorbed.
                            if (DefaultExceptionHandler.Handle(err)) throw;
                        }
                    }
                    m_oLastArgumentsOnHit[i] = null;
                }
            }

            m_oLastArgumentsOnHit = null;
        }

        public bool Suspended
        {
            get { return m_suspendCtr > 0; }
        }

        /// <summary>
        /// Not thread-safe when reading and setting to individual variables
        /// </summary>
        public void Suspend()
        {
            m_suspendCtr++;
        }

        /// <summary>
        /// Not thread-safe when reading and setting to individual variables
        /// </summary>
        public void Resume()
        {
            Resume(true);
        }

        public void UpdateNow_IngoreSuspended()
        {
            int suspendCtr = m_suspendCtr;
            // Forcing the counter to 1 makes the following Resume reach zero, so a pending hit
            // fires even while suspended; the saved depth is restored afterwards.
            m_suspendCtr = 1;
            Resume();
            m_suspendCtr = suspendCtr;
        }

        /// <summary>
        /// Not thread-safe when reading and setting to individual variables
        /// </summary>
        public void Resume_NoAction()
        {
            m_suspendCtr--;
            // A pending hit is discarded at zero, so the action will not run later for it.
            if (m_suspendCtr == 0)
            {
                m_hit = false;
            }
        }

        public void Reset()
        {
            // Drops the nesting and any pending hit without running the action; the stored
            // arguments stay until the next MarkHit or firing.
            m_suspendCtr = 0;
            m_hit = false;
        }

        /// <summary>
        /// Not thread-safe when reading and setting to individual variables
        /// </summary>
        /// <returns></returns>
        public bool Resume(bool throwOnError)
        {
            bool success = true;
            m_suspendCtr--;

            if (m_suspendCtr == 0 && m_hit)
            {
                // The hit is cleared before the action runs, so a failing action is not retried by
                // a later resume.
                m_hit = false;
                try
                {
                    if (m_action!= null)m_action();
                    // Both actions are tried, though each constructor sets only one; the argument
                    // list is the copy from the last MarkHit.
                    if (m_actionWithArguments != null) m_actionWithArguments(m_oLastArgumentsOnHit);
                    RemoveLastArgumentsOnHit();
                }
                catch (Exception err)
                {
                    success = false;
                    // With throwOnError the exception propagates. Otherwise Handle may still
                    // rethrow it, and if it does not, false is returned; on failure the stored
                    // arguments are not released.
                    if (throwOnError) throw;

                    if (DefaultExceptionHandler.Handle(err)) throw;
                }
            }
            return success;
        }

        public static void ResumeAll(params Suspender[] suspenders)
        {
            ResumeAll(true, suspenders);
        }

        

        public static bool ResumeAll(bool throwOnError, params Suspender[] suspenders)
        {
            List<string> lstSuspendersWithErrors = null;
            
            foreach (Suspender suspender in suspenders)
            {
                // Resume(false) keeps one failing action from stopping the rest; failures are
                // collected by name.
                bool success = suspender.Resume(false);
                if (!success)
                {
                    if (lstSuspendersWithErrors == null) lstSuspendersWithErrors = new List<string>();
                    lstSuspendersWithErrors.Add(suspender.m_name);
                }
            }

            if (lstSuspendersWithErrors != null)
            {
                if (throwOnError)
                {
                    // Failures are reported together in one PostConditionFailed after the loop has
                    // resumed every suspender.
                    string saSuspendersWithErrors = ArrayIO.FormatStringArray(lstSuspendersWithErrors, StringTransform.None, false);
                    throw new PostConditionFailed("Resume all failed for suspenders: {0}", saSuspendersWithErrors);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>A suspender with nothing to run: it only records whether it was hit while suspended.</summary>
    public class SuspendCondition : Suspender
    {
        public SuspendCondition() : base(() => { }) { }
    }
}
