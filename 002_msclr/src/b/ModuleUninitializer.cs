/*
 * Collects event handlers on a shared stack and runs them when the app domain unloads or the
 * process exits. AddHandler and the unload callback take the same static lock, so no handler can
 * be added while the list is running.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
  class ModuleUninitializer : System.Collections.Stack
  {
    static object @lock = new object();
    internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        // lockTaken tells the finally block whether Enter really took the lock, so Exit runs only
        // then.
        Monitor.Enter(@lock, ref lockTaken);
        // Prepares the handler ahead of time so it can run inside the constrained region at
        // unload.
        RuntimeHelpers.PrepareDelegate(handler);
        this.Push(handler);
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
    }
    [SecuritySafeCritical]
    ModuleUninitializer()
      : base()
    {
      // Uninitialize the module on appdomain unload.
      // When the module is loaded into the default appdomain, that happens when the
      // process exits. For any other appdomain, that happens when the appdomain is
      // unloaded.
      var unloadHandler = new EventHandler(this.SingletonDomainUnload);
      AppDomain.CurrentDomain.DomainUnload += unloadHandler;
      AppDomain.CurrentDomain.ProcessExit += unloadHandler;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    void SingletonDomainUnload(object source, EventArgs arguments)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(@lock, ref lockTaken);
        // Enumerating a Stack yields the newest entry first, so handlers run in reverse order of
        // registration; they are not popped.
        foreach (EventHandler finalizer in (System.Collections.Stack)this)
            finalizer(source, arguments);
      }
      finally
      {
        if (lockTaken)
            Monitor.Exit(@lock);
      }
    }
  }
}
