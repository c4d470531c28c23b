/*
 * Copies native bytes out: the native size sets the managed buffer's length, native code fills it,
 * and a native error raised meanwhile is thrown afterwards; size zero gives an empty array.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {
public class PTEID_ByteArray : PTEID_Object {
  private HandleRef swigCPtr;

  internal PTEID_ByteArray(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public byte[] GetBytes() {
    byte[] ret = new byte[pteidlib_dotNetPINVOKE.PTEID_ByteArray_Size(swigCPtr)];
    pteidlib_dotNetPINVOKE.PTEID_ByteArray_GetBytes(swigCPtr, ret);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
