/*
 * Declares the native entry points and brings native errors back as exceptions. The static
 * constructor registers a callback that native code calls on failure, which stores an
 * ApplicationException for the current thread. Each wrapper then checks Pending after its call and
 * throws what Retrieve returns, which clears it, so each error is thrown once. Returned IntPtrs
 * are wrapped by the caller, which decides ownership.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace pt.galvetor.eid {
class pteidlib_dotNetPINVOKE {
  /// <summary>
  /// Every import binds to this library name.
  /// </summary>
  const string DllName = "pteidlib_dotNet";

  public class SWIGPendingException {
    /// <summary>
    /// One slot per thread: an error is thrown only on the thread that raised it, and a second Set
    /// before Retrieve overwrites the first.
    /// </summary>
    [ThreadStatic] private static Exception pendingException;

    public static bool Pending { get { return pendingException != null; } }

    public static void Set(Exception e) {
      pendingException = e;
    }

    /// <summary>
    /// Clears the slot as it returns the error, so Pending is false afterwards.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  // Native code reports an error through this callback; the wrapper throws it after the call.
  public delegate void ExceptionCallback(string message);
  /// <summary>
  /// Held in a static field so the delegate is not collected while native code keeps its function
  /// pointer.
  /// </summary>
  static readonly ExceptionCallback exceptionCallback = message => SWIGPendingException.Set(new ApplicationException(message));
  [DllImport(DllName)] static extern void SWIGRegisterExceptionCallback(ExceptionCallback callback);

  /// <summary>
  /// Runs before any member here is used, so the callback is in place before the first native call.
  /// </summary>
  static pteidlib_dotNetPINVOKE() {
    SWIGRegisterExceptionCallback(exceptionCallback);
  }

  public static byte[] ToUTF8(string s) {
    // Appends a NUL so native code gets a terminated UTF-8 string: "PT" becomes 50 54 00. Null
    // stays null.
    return s == null ? null : Encoding.UTF8.GetBytes(s + "\0");
  }

  /// <summary>
  /// The card belongs to native code; pteidlib_dotNet wraps it without ownership.
  /// </summary>
  [DllImport(DllName)] public static extern IntPtr getICAOCard();
  [DllImport(DllName)] public static extern void delete_PTEID_Object(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_SWIGUpcast(IntPtr self);
  [DllImport(DllName)] public static extern void delete_ICAO_Card(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_getAvailableDatagroups(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_GetDocumentReport(HandleRef self);
  /// <summary>
  /// The secret goes as bytes with an explicit length, and its type as the enum's int.
  /// </summary>
  [DllImport(DllName)] public static extern void ICAO_Card_initPaceAuthentication(HandleRef self, byte[] secret, uint length, int secretType);
  [DllImport(DllName)] public static extern void ICAO_Card_initBACAuthentication(HandleRef self, byte[] mrz_info);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_readDatagroupRaw(HandleRef self, int tag);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_readDataGroup1(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_readDataGroup2(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_readDataGroup3(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr ICAO_Card_readDataGroup11(HandleRef self);
  [DllImport(DllName)] public static extern void ICAO_Card_loadMasterList(HandleRef self, byte[] filePath);
  [DllImport(DllName)] public static extern void ICAO_Card_resetCardState(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DataGroupReport_SWIGUpcast(IntPtr self);
  [DllImport(DllName)] public static extern void delete_PTEID_DataGroupReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DataGroupReport_GetStoredHash(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DataGroupReport_GetComputedHash(HandleRef self);
  [DllImport(DllName)] public static extern int PTEID_DataGroupReport_GetStatus(HandleRef self);
  [DllImport(DllName)] public static extern string PTEID_DataGroupReport_GetStatusMessage(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DocumentReport_SWIGUpcast(IntPtr self);
  [DllImport(DllName)] public static extern void delete_PTEID_DocumentReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DocumentReport_GetActiveAuthenticationReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DocumentReport_GetChipAuthenticationReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DocumentReport_GetSodReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_DocumentReport_GetDataGroupReport(HandleRef self, int tag);
  [DllImport(DllName)] public static extern IntPtr PTEID_BaseDGReport_GetReport(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_RawDataGroup_SWIGUpcast(IntPtr self);
  [DllImport(DllName)] public static extern void delete_PTEID_RawDataGroup(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_RawDataGroup_GetData(HandleRef self);
  [DllImport(DllName)] public static extern IntPtr PTEID_RawDataGroup_GetReport(HandleRef self);
  /// <summary>
  /// Size is read first so the managed buffer fits before GetBytes fills it.
  /// </summary>
  [DllImport(DllName)] public static extern int PTEID_ByteArray_Size(HandleRef self);
  [DllImport(DllName)] public static extern void PTEID_ByteArray_GetBytes(HandleRef self, byte[] buffer);
  [DllImport(DllName)] public static extern int VectorDataGroupID_size(HandleRef self);
  /// <summary>
  /// Returns the raw int that the indexer casts.
  /// </summary>
  [DllImport(DllName)] public static extern int VectorDataGroupID_getitem(HandleRef self, int index);
}
}
