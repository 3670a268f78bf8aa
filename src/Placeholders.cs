using System;
using System.Runtime.CompilerServices;
using b;
using Rec3Sdk;

/// <summary>
/// Members that the open issues own, standing as placeholders until each issue lands.
/// </summary>
internal partial class Module1
{




	internal unsafe static Rec_PointCloud* bgr(SdkImpl* c, char* fileName) { throw new NotImplementedException(); }
	internal unsafe static void bib(SdkImpl* c, Rec_PointCloud* theCloud, char* filePath) { throw new NotImplementedException(); }
	internal unsafe static char* bhb(SdkImpl* c, Rec_PointCloud* theCloud) { throw new NotImplementedException(); }
	internal unsafe static void bic(SdkImpl* c, Rec_PointCloud* theCloud) { throw new NotImplementedException(); }
	internal unsafe static sbyte* bgx(SdkImpl* c, Rec_PointCloud* theCloud) { throw new NotImplementedException(); }
	internal unsafe static TiXmlDocument* bqf(TiXmlDocument* c) { throw new NotImplementedException(); }
	internal unsafe static void bqi(TiXmlDocument* c, TiXmlDocument* target) { throw new NotImplementedException(); }
	internal unsafe static TiXmlDeclaration* bpe(TiXmlDeclaration* c) { throw new NotImplementedException(); }
	internal unsafe static void bqw(TiXmlDeclaration* c, TiXmlDeclaration* target) { throw new NotImplementedException(); }
	internal unsafe static void bow(TiXmlAttribute* c, _iobuf* cfile, int depth, cw* str) { throw new NotImplementedException(); }


	internal unsafe static void big(SdkImpl* c, Rec_PointCloud* theCloud, Rec_TrimmingOrientation* orientation, int* trimValue) { throw new NotImplementedException(); }
	internal unsafe static Rec_PointCloud* bih(SdkImpl* c, Rec_PointCloud* inputCloud, Rec_TrimmingOrientation orientation, int trimValue) { throw new NotImplementedException(); }
}
