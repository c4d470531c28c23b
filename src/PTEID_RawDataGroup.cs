/*
 * Wraps a native raw data group object behind a handle and forwards each call to the native
 * library. Disposal frees the native object only when this wrapper owns it. After each native
 * call, any exception the native side left pending is rethrown in managed code.
 */
namespace pt.galvetor.eid {
using System;
using System.Runtime.InteropServices;

public class PTEID_RawDataGroup : PTEID_BaseDGReport {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted to the base type, while this class keeps the
  /// original pointer for its own native calls.
  /// </summary>
  internal PTEID_RawDataGroup(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_RawDataGroup_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_RawDataGroup obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// The handle is cleared after the native delete, so a second Dispose skips deletion and only
  /// calls the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_RawDataGroup(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

    public PTEID_ByteArray GetData() {
      // The byte array is created as owner (true), so disposing it frees its native buffer.
      PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_RawDataGroup_GetData(swigCPtr), true);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  public override PTEID_DataGroupReport GetReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_RawDataGroup_GetReport(swigCPtr);
    // The report is created as non-owning (false), so disposing it frees nothing, and a zero
    // pointer yields null.
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
