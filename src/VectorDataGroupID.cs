/*
 * Read-only view of a native list of data group IDs. Count and the indexer each call native code,
 * then throw any error raised during that call.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {
public class VectorDataGroupID : PTEID_Object {
  private HandleRef swigCPtr;

  internal VectorDataGroupID(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public int Count {
    get {
      int ret = pteidlib_dotNetPINVOKE.VectorDataGroupID_size(swigCPtr);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public PTEID_DataGroupID this[int index] {
    get {
      // The int is cast without checking that it is a defined DG value.
      PTEID_DataGroupID ret = (PTEID_DataGroupID)pteidlib_dotNetPINVOKE.VectorDataGroupID_getitem(swigCPtr, index);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}
}
