/*
 * Wraps a native active authentication report; no members beyond the base.
 */
using System;

namespace pt.galvetor.eid {
public class PTEID_ActiveAuthenticationReport : PTEID_Object {
  internal PTEID_ActiveAuthenticationReport(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}
}
