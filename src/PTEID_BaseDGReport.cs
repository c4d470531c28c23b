/*
 * Base of the typed data-group results. GetReport returns the group's hash report, or null for a
 * null native pointer. The report is wrapped without ownership, so disposing it frees nothing, and
 * any error native code raised during the call is thrown.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {
public class PTEID_BaseDGReport : PTEID_Object {
  private HandleRef swigCPtr;

  internal PTEID_BaseDGReport(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual PTEID_DataGroupReport GetReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_BaseDGReport_GetReport(swigCPtr);
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
