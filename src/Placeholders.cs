using System;
using System.Runtime.CompilerServices;
using b;
using Rec3Sdk;

/// <summary>
/// Members that the open issues own, standing as placeholders until each issue lands.
/// </summary>
internal partial class Module1
{






	internal unsafe static void big(SdkImpl* c, Rec_PointCloud* theCloud, Rec_TrimmingOrientation* orientation, int* trimValue) { throw new NotImplementedException(); }
	internal unsafe static Rec_PointCloud* bih(SdkImpl* c, Rec_PointCloud* inputCloud, Rec_TrimmingOrientation orientation, int trimValue) { throw new NotImplementedException(); }
}
