/*
 * Keeps one process-wide helper that wraps a single document-management implementation behind the
 * IsyskaDMS_V1 interface and exposes it through flat calls that catch their own errors. The TRACE
 * symbol is defined here so the Trace.WriteLine calls in EnumDms are compiled in. DmsInit must run
 * first: it picks the implementation class from the DmsTyp value and stores it in dmsInterface,
 * which every other instance method reads, and until then they report failure. The wrappers turn
 * exceptions into false, -1 or 0, or exception text in a ref parameter. EnumDms stands apart from
 * the instance: it scans the implementation assembly and traces each concrete class it can create.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace PririVel
{
  namespace CLR
  {
    public class DmsHelper
    {
      /// <summary>
      /// Returns the instance built by the static field initializer; the private constructors keep
      /// any other instance from being made.
      /// </summary>
      public static DmsHelper Instance
      {
        get
        {
          return dmsHelper;

        }
      }
      public static void EnumDms()
      {
        List<Type> allDMsList = new List<Type>();
        var dmsAssembly = typeof(pelsaria.DMSImplementierung.DMSB7FibuImplementierung).Assembly;
        Type currType;
        // GetInterfaces also lists interfaces brought in by base types, so a concrete, non-generic
        // class qualifies even when it implements IsyskaDMS_V1 only through a base.
        for (int i = 0; i < dmsAssembly.GetTypes().Length; ++i)
        {
          currType = dmsAssembly.GetTypes()[i];
          if (!currType.IsAbstract && !currType.IsInterface && !currType.IsGenericTypeDefinition)
            for (int ii = 0; ii < currType.GetInterfaces().Length; ++ii)
            {
              if (currType.GetInterfaces()[ii] == typeof(pelsaria.DMSInterface.IsyskaDMS_V1))
              {
                allDMsList.Add(currType);
              }
            }
        }
        string currDmsName;
        pelsaria.DMSInterface.IsyskaDMS_V1 iterSubDms;
        foreach (Type iterDms in allDMsList)
        {
          if (!iterDms.IsAbstract && !iterDms.IsInterface && !iterDms.IsGenericTypeDefinition)
          {
            try
            {
              // Activator.CreateInstance needs a public parameterless constructor. A class without
              // one, or whose constructor or property getters throw, lands in the catch, where its
              // type name and the exception are traced, and the loop goes on to the next class.
              iterSubDms = (pelsaria.DMSInterface.IsyskaDMS_V1)Activator.CreateInstance(iterDms);
              currDmsName = iterSubDms.RW_DMS_Name;
              System.Diagnostics.Trace.WriteLine(String.Format("{0} {1} {2}", iterSubDms.ToString(), currDmsName, iterSubDms.RW_DMS_Version));
            }
            catch (Exception exc)
            {
              System.Diagnostics.Trace.WriteLine(iterDms.ToString());
              System.Diagnostics.Trace.WriteLine(exc);
            }
          }
        }
      }
      /// <summary>
      /// Only the first call for a listed type creates an implementation. Once dmsInterface is set,
      /// later calls with any listed type keep it and return true. A value outside the listed cases
      /// returns false without touching it. Unlike the other wrappers, this method does not catch
      /// exceptions thrown by a constructor.
      /// </summary>
      public bool DmsInit(DmsTyp typ)
      {
        switch (typ)
        {
        case DmsTyp.DmsB7Fibu:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSB7FibuImplementierung();
            }
          }
          break;
        case DmsTyp.D3one:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSD3oneImplementierung();
            }
          }
          break;
        case DmsTyp.EloJava:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSEloJavaImplementierung();
            }
          }
          break;
        case DmsTyp.Prox:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSProxessImplementierung();
            }
          }
          break;
        case DmsTyp.DmsGenCall:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSGenCallImplementierung();
            }
          }
          break;
        case DmsTyp.D3l:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSD3lImplementierung();
            }
          }
          break;
        case DmsTyp.Elo:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSEloImplementierung();
            }
          }
          break;
        case DmsTyp.Docuware:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSDocuwareImplementierung();
            }
          }
          break;
        case DmsTyp.Scanview:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSScanviewImplementierung();
            }
          }
          break;
        case DmsTyp.Easy:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSEasyImplementierung();
            }
          }
          break;
        case DmsTyp.Exso:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSExsoImplementierung();
            }
          }
          break;
        case DmsTyp.Habel:
          {
            if (dmsInterface == null)
            {
              dmsInterface = new pelsaria.DMSImplementierung.DMSHabelImplementierung();
            }
          }
          break;
        default:
          return false;
        }


        if (dmsInterface != null)
        {
          return true;
        }
        else
        {
          return false;
        }
      }

      public bool ConnectionExits()
      {
        try
        {
          if (dmsInterface != null)
          {
            // Exceptions are mapped to false too. False can mean no implementation, no connection,
            // or a failed read.
            return dmsInterface.RW_DMS_ConnectionExists;
          }
          else
          {
            return false;
          }
        }
        catch (Exception)
        {
          return false;
        }
      }
      /// <summary>
      /// meldung gets the message on success, String.Empty when DmsInit has set no implementation,
      /// or the exception text on failure. Only the first case returns true.
      /// </summary>
      public bool GetLastStatusMessage(ref string meldung)//OUT
      {
        Exception ex = null;
        try
        {
          if (dmsInterface != null)
          {
            meldung = dmsInterface.RW_DMS_LastStatusMessage;
            return true;
          }
          else
          {
            meldung = String.Empty;
            return false;
          }
        }
        catch (Exception exc)
        {
          ex = exc;
          meldung = ex.ToString();
          return false;
        }
      }
      /// <summary>
      /// The return code tells the cases apart. On success it is the implementation's version. With
      /// no implementation set it is -1 and name is empty. If reading fails it is 0 and name holds
      /// the exception text.
      /// </summary>
      public int GetDmsVersion(ref string name)
      {
        Exception ex = null;
        try
        {
          if (dmsInterface != null)
          {
            name = dmsInterface.RW_DMS_Name;
            return dmsInterface.RW_DMS_Version;
          }
          else
          {
            name = String.Empty;
            return -1;
          }
        }
        catch (Exception exc)
        {
          ex = exc;
          name = ex.ToString();
          return 0;
        }
      }
      public bool DestroyConnection()
      {
        try
        {
          if (dmsInterface != null)
          {
            return dmsInterface.RW_DMS_DestroyConnection();
          }
          else
          {
            return false;
          }
        }
        catch (Exception)
        {
          return false;
        }
      }
      /// <summary>
      /// Each sbyte pointer is read as a null-terminated 8-bit string and copied into a managed
      /// string before the call. Conversion errors are caught like call errors and give false. The
      /// pointers are not kept after the call.
      /// </summary>
      public unsafe bool CreateConnection(sbyte* szDbPar, sbyte* szUser, sbyte* szPassword)
      {
        try
        {
          if (dmsInterface != null)
          {
            String sDbPar = new String(szDbPar);
            String sUser = new String(szUser);
            String sPassword = new String(szPassword);
            return dmsInterface.RW_DMS_CreateConnection(sDbPar, sUser, sPassword);
          }
          else
          {
            return false;
          }
        }
        catch (Exception)
        {
          return false;
        }
      }
      /// <summary>
      /// Converts the pointer and maps errors the same way as CreateConnection; the result is
      /// whatever the implementation reports.
      /// </summary>
      public unsafe bool SearchForDocuments(sbyte* szSearchString)
      {
        try
        {
          if (dmsInterface != null)
          {
            String sSearchString = new String(szSearchString);
            return dmsInterface.RW_DMS_SearchForDocuments(sSearchString);
          }
          else
          {
            return false;
          }
        }
        catch (Exception)
        {
          return false;
        }
      }
      /// <summary>
      /// Reports the version and file path of the assembly that defines the active implementation
      /// class, not of this helper. On failure version is null and name holds the exception text.
      /// </summary>
      public bool GetDmsFileVersion(ref System.Version version, ref System.String name)//OUT
      {
        Assembly assembly = null;
        Type dmsType = null;
        Exception ex = null;
        try
        {
          if (dmsInterface != null)
          {
            dmsType = dmsInterface.GetType();
            assembly = Assembly.GetAssembly(dmsType);
            AssemblyName assemblyName = assembly.GetName();
            version = assemblyName.Version;
            name = assembly.Location;
            return true;
          }
          else
          {
            version = null;
            name = String.Empty;
            return false;
          }
        }
        catch (Exception exc)
        {
          ex = exc;
          version = null;
          name = ex.ToString();
          return false;
        }
      }

      /// <summary>
      /// Throws if reached; with the private parameterless constructor it keeps the single instance
      /// from being copied or created elsewhere.
      /// </summary>
      private DmsHelper(DmsHelper other)
      {
        throw new InvalidOperationException("Singeltons können nicht kopier-konstruiert werden!");
      }
      private DmsHelper()
      {

      }

      private static readonly DmsHelper dmsHelper = new DmsHelper();
      /// <summary>
      /// Set only by DmsInit and never reset here, so the chosen implementation lasts as long as
      /// the singleton.
      /// </summary>
      private pelsaria.DMSInterface.IsyskaDMS_V1 dmsInterface;

    }
  }
}
