using System;

internal partial class Module1
{
	internal static unsafe sbyte* ccm(CElement* e) { throw new NotImplementedException("issue 4"); }
	internal static unsafe sbyte* cbg(CHugeArray* e, int iIndex) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void cbi(CHugeArray* e) { throw new NotImplementedException("issue 4"); }
}
