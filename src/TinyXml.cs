/*
 * Binds TinyXML's C++ members by their mangled export names, so managed code can build, parse,
 * print and walk XML trees held in native memory. Each binding takes the object pointer first,
 * standing for the C++ `this`. The structs declared with a fixed Size give callers storage of the
 * native object's size, and the Construct bindings fill that storage in place. NewElement instead
 * takes heap storage from @new and constructs into it, for nodes that a parent will own once
 * linked.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using b;

/// <summary>
/// Members of TinyXML 2.6.2 (Debian's libtinyxml.so.2.6.2, mapped to "tinyxml" in the assembly's
/// .config file), by their exported names.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// p0 must point at raw storage of TiXmlDocument's declared 192 bytes; the constructor
	/// initialises it in place and does not allocate the object.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN13TiXmlDocumentC1Ev", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TiXmlDocumentConstruct(TiXmlDocument* p0);

	/// <summary>
	/// Runs the complete-object destructor only; p0's storage is not freed and stays the caller's.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN13TiXmlDocumentD1Ev", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TiXmlDocumentDestroy(TiXmlDocument* p0);

	/// <summary>
	/// A const member that copies the document p0 into p1.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZNK13TiXmlDocument6CopyToEPS_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyTo(TiXmlDocument* p0, TiXmlDocument* p1);

	/// <summary>
	/// The native parameter is a glibc FILE pointer, received here as _iobuf*; p2 is the indent
	/// depth.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZNK13TiXmlDocument5PrintEP8_IO_FILEi", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Print(TiXmlDocument* p0, _iobuf* p1, int p2);

	/// <summary>
	/// p2 is a TiXmlParsingData pointer, passed untyped; p3 carries the TiXmlEncoding enum as an
	/// int.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN13TiXmlDocument5ParseEPKcP16TiXmlParsingData13TiXmlEncoding", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* Parse(TiXmlDocument* p0, sbyte* p1, void* p2, int p3);

	[DllImport("tinyxml", EntryPoint = "_ZN16TiXmlDeclarationC1EPKcS1_S1_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TiXmlDeclarationConstruct(TiXmlDeclaration* p0, string p1, string p2, string p3);

	[DllImport("tinyxml", EntryPoint = "_ZNK16TiXmlDeclaration6CopyToEPS_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyTo(TiXmlDeclaration* p0, TiXmlDeclaration* p1);

	/// <summary>
	/// The mangled name shows the fourth native parameter is a std::string pointer under the C++11
	/// string ABI.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZNK14TiXmlAttribute5PrintEP8_IO_FILEiPNSt7__cxx1112basic_stringIcSt11char_traitsIcESaIcEEE", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Print(TiXmlAttribute* p0, _iobuf* p1, int p2, cw* p3);

	[DllImport("tinyxml", EntryPoint = "_ZN12TiXmlElementC1EPKc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TiXmlElementConstruct(TiXmlElement* p0, string p1);

	/// <summary>
	/// Two overloads share one entry point and differ only in how the value is passed.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN12TiXmlElement12SetAttributeEPKcS1_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetAttribute(TiXmlElement* p0, string p1, string p2);

	/// <summary>
	/// Takes the value as a native char pointer, so an existing native buffer is passed without
	/// marshalling a managed string.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN12TiXmlElement12SetAttributeEPKcS1_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetAttribute(TiXmlElement* p0, string p1, sbyte* p2);

	/// <summary>
	/// Returns a pointer into the element's own storage, or null when the element has no such
	/// attribute.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZNK12TiXmlElement9AttributeEPKc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* Attribute(TiXmlElement* p0, string p1);

	/// <summary>
	/// Both pointers are untyped so any node kind can be passed; the parent takes ownership of p1
	/// and deletes it with itself.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZN9TiXmlNode12LinkEndChildEPS_", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TiXmlNode* LinkEndChild(void* p0, void* p1);

	[DllImport("tinyxml", EntryPoint = "_ZNK9TiXmlNode17FirstChildElementEPKc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TiXmlElement* FirstChildElement(void* p0, string p1);

	/// <summary>
	/// Walking with FirstChildElement and then this call visits each child element of one name
	/// until null comes back.
	/// </summary>
	[DllImport("tinyxml", EntryPoint = "_ZNK9TiXmlNode18NextSiblingElementEPKc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TiXmlElement* NextSiblingElement(TiXmlElement* p0, string p1);

	/// <summary>
	/// Constructs a document in c and gives the pointer back, as Clone needs.
	/// </summary>
	internal unsafe static TiXmlDocument* ConstructTiXmlDocument(TiXmlDocument* c)
	{
		TiXmlDocumentConstruct(c);
		return c;
	}

	internal unsafe static TiXmlDeclaration* ConstructTiXmlDeclaration(TiXmlDeclaration* c)
	{
		TiXmlDeclarationConstruct(c, "", "", "");
		return c;
	}

	/// <summary>
	/// A new element named value, to be owned by the node it is linked to.
	/// </summary>
	internal unsafe static TiXmlElement* NewElement(string value)
	{
		// The size comes from TiXmlElement's declared layout of 216 bytes, so it must match the
		// native class or the constructor writes past the block.
		TiXmlElement* ptr = (TiXmlElement*)@new((ulong)sizeof(TiXmlElement));
		TiXmlElementConstruct(ptr, value);
		return ptr;
	}
}
