/*
 * Wraps a native data-group report behind a managed handle, exposing two hash byte arrays, a
 * status code and a status message. Each getter calls native code, then rethrows any exception
 * that call left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {
public class PTEID_DataGroupReport : PTEID_Object {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer, while this class keeps the original one for its
  /// own native calls.
  /// </summary>
  internal PTEID_DataGroupReport(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_DataGroupReport_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_DataGroupReport obj) {
    // A null wrapper yields a zero handle instead of a null dereference.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Clearing the flag before deleting stops a repeated Dispose from freeing the native
        // object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_DataGroupReport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public PTEID_ByteArray GetStoredHash() {
	// Passing true makes the returned array wrapper own, and later free, its native array.
	PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_DataGroupReport_GetStoredHash(swigCPtr), true);
	if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
	return ret;
}


  public PTEID_ByteArray GetComputedHash() {
	PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_DataGroupReport_GetComputedHash(swigCPtr), true);
	if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
	return ret;
}


  public int GetStatus() {
	int ret = pteidlib_dotNetPINVOKE.PTEID_DataGroupReport_GetStatus(swigCPtr);
	if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
	return ret;
}


  public string GetStatusMessage() {
	string ret = pteidlib_dotNetPINVOKE.PTEID_DataGroupReport_GetStatusMessage(swigCPtr);
	if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
	return ret;
}
}
}
