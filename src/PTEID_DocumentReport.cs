/*
 * Wraps a native document report behind a .NET class and exposes its sub-reports through P/Invoke
 * calls. The constructor keeps the raw pointer and passes an upcast pointer to the base class.
 * Dispose frees the native object only when this wrapper owns it. Each getter wraps the returned
 * pointer without taking ownership, then rethrows any pending native exception.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {
public class PTEID_DocumentReport : PTEID_Object {
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  internal PTEID_DocumentReport(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_DocumentReport_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_DocumentReport obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag before deleting means a repeated Dispose call never deletes twice.
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_DocumentReport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public PTEID_ActiveAuthenticationReport GetActiveAuthenticationReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_DocumentReport_GetActiveAuthenticationReport(swigCPtr);
    // A zero pointer yields null, and the wrapper is built with ownership false, so disposing it
    // frees nothing.
    PTEID_ActiveAuthenticationReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ActiveAuthenticationReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_ChipAuthenticationReport GetChipAuthenticationReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_DocumentReport_GetChipAuthenticationReport(swigCPtr);
    PTEID_ChipAuthenticationReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ChipAuthenticationReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_SodReport GetSodReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_DocumentReport_GetSodReport(swigCPtr);
    PTEID_SodReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_SodReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_DataGroupReport GetDataGroupReport(PTEID_DataGroupID tag) {
    // The enum is passed to native code as its integer value.
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_DocumentReport_GetDataGroupReport(swigCPtr, (int)tag);
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
