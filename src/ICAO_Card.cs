/*
 * Wraps a native card object through P/Invoke, holding its native pointer and forwarding each call
 * to a matching native function. Strings go across as UTF-8, enums go across as ints, and returned
 * pointers are wrapped in managed objects. After every native call the method checks for an
 * exception the native side left pending and rethrows it in .NET. Dispose frees the native object
 * only when this wrapper owns it.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class ICAO_Card : PTEID_Object {
  /// <summary>
  /// Pointer to the native object as this class sees it; the base class holds an upcast copy.
  /// Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after ICAO_Card_SWIGUpcast, while this class keeps cPtr
  /// unchanged. cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  internal ICAO_Card(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.ICAO_Card_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ICAO_Card obj) {
    // A null wrapper becomes a zero handle, so native calls get a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock stops two threads from deleting the native object at once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete and the handle is zeroed after it, so a second
          // Dispose skips deletion entirely.
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_ICAO_Card(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public virtual VectorDataGroupID getAvailableDatagroups() {
    // Passing true lets the vector free the native memory it receives, unlike the data-group
    // results below.
    VectorDataGroupID ret = new VectorDataGroupID(pteidlib_dotNetPINVOKE.ICAO_Card_getAvailableDatagroups(swigCPtr), true);
    // Native errors are recorded rather than thrown across the boundary; this line turns them into
    // a .NET exception.
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_DocumentReport GetDocumentReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_GetDocumentReport(swigCPtr);
    // A zero pointer yields null. Passing false means disposing the report never deletes the
    // native memory.
    PTEID_DocumentReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DocumentReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void initPaceAuthentication(string secret, uint length, PTEID_CardPaceSecretType secretType) {
    // The secret is converted to UTF-8, while length is passed through unchanged and not derived
    // from it.
    pteidlib_dotNetPINVOKE.ICAO_Card_initPaceAuthentication(swigCPtr, pteidlib_dotNetPINVOKE.ToUTF8(secret), length, (int)secretType);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void initBACAuthentication(string mrz_info) {
    pteidlib_dotNetPINVOKE.ICAO_Card_initBACAuthentication(swigCPtr, pteidlib_dotNetPINVOKE.ToUTF8(mrz_info));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual PTEID_RawDataGroup readDatagroupRaw(PTEID_DataGroupID tag) {
    // The tag enum is sent as its int value.
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDatagroupRaw(swigCPtr, (int)tag);
    PTEID_RawDataGroup ret = (cPtr == IntPtr.Zero) ? null : new PTEID_RawDataGroup(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG1 readDataGroup1() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup1(swigCPtr);
    PTEID_ICAO_DG1 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG1(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG2 readDataGroup2() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup2(swigCPtr);
    PTEID_ICAO_DG2 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG2(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG3 readDataGroup3() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup3(swigCPtr);
    PTEID_ICAO_DG3 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG3(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG11 readDataGroup11() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup11(swigCPtr);
    PTEID_ICAO_DG11 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG11(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void loadMasterList(string filePath) {
    // The file path is sent to native code as UTF-8.
    pteidlib_dotNetPINVOKE.ICAO_Card_loadMasterList(swigCPtr, pteidlib_dotNetPINVOKE.ToUTF8(filePath));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void resetCardState() {
    pteidlib_dotNetPINVOKE.ICAO_Card_resetCardState(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
