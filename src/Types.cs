using System;
using System.Collections;
using System.Runtime.InteropServices;
using b;
using Rec3Sdk;
using std;

internal struct Rec_PointCloud
{
}

internal struct Rec_ColorLayer
{
}

internal enum Rec_ErrorCode
{
	Rec_NoError = 0,
	Rec_InvalidCloud,
	Rec_InvalidColorLayer,
	Rec_IndexOutOfRange,
	Rec_NotStructured,
	Rec_InvalidDataType,
	Rec_ColorLayerNotFound,
	Rec_FileNotFound,
	Rec_InvalidFile,
	Rec_NoFilepath,
	Rec_WriteFailed
}

[Flags]
internal enum Rec_PointFlags
{
	Rec_PointInvalid = 0,
	Rec_PointValid = 1
}

/// <summary>
/// The side of a structured cloud's grid that a trim removes columns (left, right) or rows (top,
/// bottom) from.
/// </summary>
internal enum Rec_TrimmingOrientation
{
	Rec_TrimLeft,
	Rec_TrimRight,
	Rec_TrimTop,
	Rec_TrimBottom
}

internal enum Progress
{
	NotStarted,
	Started,
	Finished
}

internal enum __scrt_native_startup_state
{
	__scrt_uninitialized,
	__scrt_initializing,
	__scrt_initialized
}

internal struct _iobuf
{
}

internal struct _Mbstatet
{
}

internal struct __std_exception_data
{
}

internal struct _s__ThrowInfo
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct TiXmlNode
{
}

internal struct TiXmlAttribute
{
}

internal struct TiXmlText
{
}

internal struct TiXmlComment
{
}

internal struct TiXmlUnknown
{
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
internal struct TiXmlElement
{
}

[StructLayout(LayoutKind.Sequential, Size = 192)]
internal struct TiXmlDocument
{
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
internal struct TiXmlDeclaration
{
}

/// <summary>
/// Holds the GCHandle of the load-stage message (kj) while the module starts.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct LanguageSupport
{
}

internal class ModuleLoadException : Exception
{
	public ModuleLoadException(string message)
		: base(message)
	{
	}

	public ModuleLoadException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	public Exception NestedException { get; }

	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
		: base(message, innerException)
	{
		NestedException = nestedException;
	}
}

/// <summary>
/// Runs the handlers added to it, newest first, when the domain unloads or the process exits.
/// </summary>
internal class ModuleUninitializer : Stack
{
	internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	private ModuleUninitializer()
	{
		AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
		AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
	}

	internal void AddHandler(EventHandler handler)
	{
		lock (this)
		{
			Push(handler);
		}
	}

	private void SingletonDomainUnload(object source, EventArgs arguments)
	{
		lock (this)
		{
			foreach (EventHandler handler in this)
			{
				handler(source, arguments);
			}
		}
	}
}

internal class ThisModule
{
}

namespace std
{
	internal struct locale
	{
		internal struct id
		{
		}

		internal struct facet
		{
		}

		internal struct _Locimp
		{
		}
	}

	internal struct ios_base
	{
	}

	internal struct codecvt_base
	{
	}

	internal struct _Lockit
	{
	}

	internal struct _Container_base0
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal unsafe struct _Container_proxy
	{
		internal void* _Mycont;
		internal _Iterator_base12* _Myfirstiter;
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal unsafe struct _Iterator_base12
	{
		internal _Container_proxy* _Myproxy;
		internal _Iterator_base12* _Mynextiter;
	}
}

namespace Rec3Sdk
{
	/// <summary>
	/// A cloud of points with one flag word and one field of each colour layer per point. grid
	/// marks a GridPointCloud, whose members are then the ones that apply.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 416)]
	internal unsafe struct PointCloud
	{
		internal bool grid;

		internal bool visible;

		internal int renderingLayerIdx;

		internal PointVector points;

		internal PointFlagsVector flags;

		internal ColorLayerVector colorLayers;

		internal fixed double globalPose[16];

		internal char* filepath;

		internal sbyte* sensor;
	}

	/// <summary>
	/// A structured cloud: a PointCloud whose points form a grid of width columns and height rows,
	/// stored row by row.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 424)]
	internal struct GridPointCloud
	{
		internal PointCloud cloud;

		internal uint width;

		internal uint height;
	}

	/// <summary>
	/// One data field of dataType per point of its cloud. dataType holds one type code per field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 208)]
	internal unsafe struct ColorLayer
	{
		internal PointCloud* cloud;

		internal sbyte* name;

		internal sbyte* dataType;

		internal ushort numFields;

		internal ushort fieldSize;

		internal ByteVector data;
	}

	/// <summary>
	/// The SDK's shared state. The error code must stay the first field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct SdkImpl
	{
		internal int errorCode;

		internal CloudVector clouds;
	}

	/// <summary>
	/// Keeps maxPoints of total points, spread evenly over them in the order they are offered.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct SmartSubsampler
	{
		internal ulong total;

		internal ulong maxPoints;

		internal ulong offered;

		internal ulong kept;
	}

	[StructLayout(LayoutKind.Sequential, Size = 3)]
	internal struct RGBcolor
	{
		internal byte r;

		internal byte g;

		internal byte b;
	}
}

namespace b
{
	internal struct bp
	{
	}

	internal struct bs
	{
	}

	internal struct bt
	{
	}

	internal struct bu
	{
	}

	internal struct bv
	{
	}

	/// <summary>
	/// A vector of bytes: its first, last and end pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct ByteVector
	{
		internal byte* _Myfirst;

		internal byte* _Mylast;

		internal byte* _Myend;
	}

	internal struct cc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cf
	{
	}

	internal struct cg
	{
	}

	internal struct ch
	{
	}

	internal struct ci
	{
	}

	internal struct cl
	{
	}

	internal struct cm
	{
	}

	internal struct cn
	{
	}

	internal struct cp
	{
	}

	internal struct cr
	{
	}

	internal struct cs
	{
	}

	internal struct ct
	{
	}

	internal struct cu
	{
	}

	internal struct cv
	{
	}

	internal struct cw
	{
		internal struct _Bxty
		{
		}
	}

	internal struct cx
	{
		internal struct _Bxty
		{
		}
	}

	internal struct cy
	{
	}

	/// <summary>
	/// db, dc, dd and ka guard a vector: the first eight bytes point at it, or are zero.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct db
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dd
	{
	}

	/// <summary>
	/// A point: x, y and z.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal unsafe struct Point3f
	{
		internal fixed float xyz[3];
	}

	internal struct ex
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct ez
	{
		internal _Container_proxy* _Myproxy;
	}

	/// <summary>
	/// A vector of doubles.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct fb
	{
		internal double* _Myfirst;

		internal double* _Mylast;

		internal double* _Myend;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fd
	{
	}

	/// <summary>
	/// A vector of owned colour layers (ColorLayerPtr).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct ColorLayerVector
	{
		internal ColorLayerPtr* _Myfirst;

		internal ColorLayerPtr* _Mylast;

		internal ColorLayerPtr* _Myend;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct ColorLayerPtr
	{
		internal ColorLayer* _Myptr;
	}

	/// <summary>
	/// A vector of point flags.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct PointFlagsVector
	{
		internal Rec_PointFlags* _Myfirst;

		internal Rec_PointFlags* _Mylast;

		internal Rec_PointFlags* _Myend;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fi
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fj
	{
	}

	internal struct fk
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct fl
	{
	}

	internal struct fm
	{
	}

	internal struct fn
	{
	}

	internal struct fp
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fr
	{
	}

	internal struct fs
	{
	}

	internal struct ft
	{
	}

	internal struct fx
	{
	}

	internal struct go
	{
	}

	internal struct gp
	{
	}

	internal struct gq
	{
	}

	internal struct hg
	{
	}

	/// <summary>
	/// A vector of points (Point3f).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct PointVector
	{
		internal Point3f* _Myfirst;

		internal Point3f* _Mylast;

		internal Point3f* _Myend;
	}

	internal struct hi
	{
	}

	internal struct hj
	{
	}

	internal struct hl
	{
	}

	internal struct hm
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct hv
	{
	}

	internal struct hx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ia
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ic
	{
	}

	/// <summary>
	/// A vector of the open clouds (CloudPtr).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct CloudVector
	{
		internal CloudPtr* _Myfirst;

		internal CloudPtr* _Mylast;

		internal CloudPtr* _Myend;
	}

	/// <summary>
	/// A vector of vectors (jc).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal unsafe struct jb
	{
		internal jc* _Myfirst;

		internal jc* _Mylast;

		internal jc* _Myend;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct jc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct jd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct je
	{
	}

	internal struct jf
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct jg
	{
	}

	internal struct jh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ji
	{
	}

	internal struct jj
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct CloudPtr
	{
		internal PointCloud* cloud;
	}

	internal struct jl
	{
	}

	internal struct jm
	{
	}

	internal struct jz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ka
	{
	}

	/// <summary>
	/// A GCHandle kept as a 64-bit value.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct kj
	{
	}
}
