/*
 * Wraps a native SOD report; it exposes no members of its own.
 */
using System;

namespace pt.galvetor.eid {
public class PTEID_SodReport : PTEID_Object {
  internal PTEID_SodReport(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}
}
