/*
 * Wraps a native chip authentication report; adds nothing to the base.
 */
using System;

namespace pt.galvetor.eid {
public class PTEID_ChipAuthenticationReport : PTEID_Object {
  internal PTEID_ChipAuthenticationReport(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}
}
