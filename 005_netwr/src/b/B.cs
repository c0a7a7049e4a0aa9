/*
 * Supports loading and unloading of a mixed-mode module. ModuleLoadException and its subclass
 * carry failures that happen while the module loads; the subclass keeps a second, nested exception
 * and prints both exceptions in one block. ModuleUninitializer is a process-wide stack of cleanup
 * handlers. Its static constructor creates the lock and the single instance, and that instance
 * hooks both the domain-unload and the process-exit events. On either event it calls every
 * registered handler under the lock.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using System.Collections;
using System.Resources;


namespace b
{
    /// <summary>
    /// All exceptions caused by a bad C++/CLI image should inherit from
    /// this class.
    /// </summary>
    [Serializable]
    class ModuleLoadException : Exception
    {
        /// <summary>
        /// Message prefix for a failure that happened while an earlier load failure was being
        /// handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Represents an exception that has occurred as a result of an exception
    /// during handling another exception, which was a result of the module
    /// failing to load.
    /// </summary>
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        private Exception nestedException;

        /// <summary>
        /// The placeholders are filled in this order: exception type, message, primary (inner)
        /// exception text, nested exception text.
        /// </summary>
        private const string formatString =
            "\n" +
            "{0}: {1}\n" +
            "--- Start of primary exception ---\n" +
            "{2}\n" +
            "--- End of primary exception ---\n" +
            "\n" +
            "--- Start of nested exception ---\n" +
            "{3}\n" +
            "--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
            // Reads the key that GetObjectData writes, so both names must stay identical for a
            // round trip.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message,
            Exception innerException,
            Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        public override string ToString()
        {
            string innerExceptionTypeStr;
            if (InnerException != null)
                innerExceptionTypeStr = InnerException.ToString();
            else
                innerExceptionTypeStr = string.Empty;

            string nestedExceptionTypeStr;
            if (NestedException != null)
                nestedExceptionTypeStr = NestedException.ToString();
            else
                nestedExceptionTypeStr = string.Empty;

            // Null parts print as empty text, so a missing inner or nested exception leaves its
            // section blank rather than failing.
            return string.Format(formatString, GetType(), Message ?? string.Empty,
                innerExceptionTypeStr ?? string.Empty, nestedExceptionTypeStr ?? string.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Adds the nested exception after the base data, under the same key that the
            // serialization constructor reads.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// Inherits Stack, so handlers are enumerated last-in first-out: the most recently added
    /// handler runs first on unload.
    /// </summary>
    class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken records whether the lock was actually acquired, so finally releases it
                // only in that case.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the delegate ahead of time so it can run inside the constrained unload
                // path.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the singleton, so it already exists by the time any
            // handler is added.
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            // The same handler is attached to both events, so cleanup can run during domain unload
            // and during process exit.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);

                // Enumeration leaves the stack intact; handlers are called, not removed.
                IEnumerator e = this.GetEnumerator();
                while (e.MoveNext())
                {
                    EventHandler handler = (EventHandler)e.Current;
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }

        }

        // Fields
        private static object @lock;
        /// <summary>
        /// The single instance that AddHandler is called on; it is created by the static
        /// constructor.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
    }
}
