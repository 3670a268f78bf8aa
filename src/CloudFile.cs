using System;
using System.Globalization;
using System.IO;
using b;
using Rec3Sdk;

/// <summary>
/// A saved cloud is one file: the XML header printed by TinyXML (a PointCloud element whose
/// attributes say what the cloud needs to come back, with one ColorLayer element per layer), a NUL
/// byte, then the points (12 bytes each), the flags (4 bytes each) and each layer's data in order.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// _wfsopen's share flag that lets others read and write the file too.
	/// </summary>
	internal const int _SH_DENYNO = 0x40;

	internal unsafe static void SetFilepath(SdkImpl* c, Rec_PointCloud* theCloud, char* filePath)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			SetFilepath(ptr, filePath);
		}
	}

	internal unsafe static void SetFilepath(PointCloud* c, char* filePath)
	{
		char* ptr = c->filepath;
		ulong num = (ulong)new string(filePath).Length + 1;
		c->filepath = Allocate((cy*)null, num);
		Buffer.MemoryCopy(filePath, c->filepath, num * 2, num * 2);
		FreeWideString(ptr);
	}

	internal unsafe static char* GetFilepath(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : ptr->filepath;
	}

	internal unsafe static sbyte* GetSensorUsed(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : ptr->sensor;
	}

	internal unsafe static void WriteExtraXml(GridPointCloud* c, TiXmlElement* el)
	{
		SetAttribute(el, "width", c->width.ToString(CultureInfo.InvariantCulture));
		SetAttribute(el, "height", c->height.ToString(CultureInfo.InvariantCulture));
	}

	internal unsafe static void ReadExtraXml(GridPointCloud* c, TiXmlElement* element)
	{
		uint.TryParse(new string(Attribute(element, "width")), NumberStyles.None, CultureInfo.InvariantCulture, out c->width);
		uint.TryParse(new string(Attribute(element, "height")), NumberStyles.None, CultureInfo.InvariantCulture, out c->height);
	}

	/// <summary>
	/// Writes the cloud to its path. No path gives Rec_NoFilepath, a file that cannot be opened or
	/// written Rec_WriteFailed.
	/// </summary>
	internal unsafe static void Save(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr == null)
		{
			return;
		}
		if (ptr->filepath == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_NoFilepath;
			return;
		}
		_iobuf* ptr2;
		fixed (char* mode = "wb")
		{
			ptr2 = _wfsopen(ptr->filepath, mode, _SH_DENYNO);
		}
		if (ptr2 == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_WriteFailed;
			return;
		}
		TiXmlDocument tiXmlDocument;
		TiXmlDocumentConstruct(&tiXmlDocument);
		TiXmlDeclaration* ptr3 = (TiXmlDeclaration*)@new((ulong)sizeof(TiXmlDeclaration));
		TiXmlDeclarationConstruct(ptr3, "1.0", "UTF-8", "");
		LinkEndChild(&tiXmlDocument, ptr3);
		TiXmlElement* ptr4 = NewElement("PointCloud");
		LinkEndChild(&tiXmlDocument, ptr4);
		SetAttribute(ptr4, "structured", ptr->grid ? "1" : "0");
		SetAttribute(ptr4, "numPoints", NumPoints(ptr).ToString(CultureInfo.InvariantCulture));
		SetAttribute(ptr4, "sensor", ptr->sensor);
		string[] array = new string[16];
		for (int i = 0; i < 16; i++)
		{
			array[i] = ptr->globalPose[i].ToString("G17", CultureInfo.InvariantCulture);
		}
		SetAttribute(ptr4, "pose", string.Join(" ", array));
		if (ptr->grid)
		{
			WriteExtraXml((GridPointCloud*)ptr, ptr4);
		}
		else
		{
			WriteExtraXml(ptr, ptr4);
		}
		for (ColorLayerPtr* ptr5 = ptr->colorLayers._Myfirst; ptr5 < ptr->colorLayers._Mylast; ptr5++)
		{
			TiXmlElement* ptr6 = NewElement("ColorLayer");
			SetAttribute(ptr6, "name", ptr5->_Myptr->name);
			SetAttribute(ptr6, "dataType", ptr5->_Myptr->dataType);
			LinkEndChild(ptr4, ptr6);
		}
		Print(&tiXmlDocument, ptr2, 0);
		TiXmlDocumentDestroy(&tiXmlDocument);
		bool flag = fputc(0, ptr2) == 0 && WriteBuffer(ptr2, &ptr->points) && WriteBuffer(ptr2, &ptr->flags);
		for (ColorLayerPtr* ptr7 = ptr->colorLayers._Myfirst; ptr7 < ptr->colorLayers._Mylast; ptr7++)
		{
			flag = flag && WriteBuffer(ptr2, &ptr7->_Myptr->data);
		}
		if ((fclose(ptr2) != 0) | !flag)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_WriteFailed;
		}
	}

	/// <summary>
	/// Writes or reads the elements of the vector at c (its first and last pointers), whole.
	/// </summary>
	internal unsafe static bool WriteBuffer(_iobuf* file, void* c)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[1] - *ptr);
		return fwrite(*ptr, 1uL, num, file) == num;
	}

	internal unsafe static bool ReadBuffer(_iobuf* file, void* c)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[1] - *ptr);
		return fread(*ptr, 1uL, num, file) == num;
	}

	/// <summary>
	/// Opens a saved cloud and adds it to the open ones. A file that cannot be opened gives
	/// Rec_FileNotFound, one that is not a whole cloud Rec_InvalidFile; both answer null.
	/// </summary>
	internal unsafe static Rec_PointCloud* OpenFile(SdkImpl* c, char* fileName)
	{
		c->errorCode = 0;
		_iobuf* ptr;
		fixed (char* mode = "rb")
		{
			ptr = _wfsopen(fileName, mode, _SH_DENYNO);
		}
		if (ptr == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_FileNotFound;
			return null;
		}
		MemoryStream memoryStream = new MemoryStream();
		int num;
		while ((num = fgetc(ptr)) > 0)
		{
			memoryStream.WriteByte((byte)num);
		}
		memoryStream.WriteByte(0);
		PointCloud* ptr2 = null;
		TiXmlDocument tiXmlDocument;
		TiXmlDocumentConstruct(&tiXmlDocument);
		fixed (byte* ptr3 = memoryStream.GetBuffer())
		{
			Parse(&tiXmlDocument, (sbyte*)ptr3, null, 0);
		}
		TiXmlElement* ptr4 = FirstChildElement(&tiXmlDocument, "PointCloud");
		if (num == 0 && ptr4 != null)
		{
			ptr2 = ReadCloud(c, ptr, ptr4);
		}
		TiXmlDocumentDestroy(&tiXmlDocument);
		fclose(ptr);
		if (ptr2 == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_InvalidFile;
			return null;
		}
		SetFilepath(ptr2, fileName);
		return AddOpenCloud(c, ptr2);
	}

	/// <summary>
	/// Builds the cloud that element describes and reads its buffers from file. Null where the
	/// header and the data do not make a whole cloud.
	/// </summary>
	internal unsafe static PointCloud* ReadCloud(SdkImpl* c, _iobuf* file, TiXmlElement* element)
	{
		string[] array = new string(Attribute(element, "pose")).Split(' ');
		if (array.Length != 16 || !uint.TryParse(new string(Attribute(element, "numPoints")), NumberStyles.None, CultureInfo.InvariantCulture, out var result))
		{
			return null;
		}
		PointCloud* ptr;
		bool flag = true;
		if (new string(Attribute(element, "structured")) == "1")
		{
			GridPointCloud* ptr2 = CreateGridPointCloud(0u, 0u);
			ReadExtraXml(ptr2, element);
			flag = (ulong)ptr2->width * ptr2->height == result;
			ptr = (PointCloud*)ptr2;
		}
		else
		{
			ptr = CreatePointCloud();
			ReadExtraXml(ptr, element);
		}
		ResizePoints(ptr, result);
		for (int i = 0; i < 16; i++)
		{
			flag &= double.TryParse(array[i], NumberStyles.Float, CultureInfo.InvariantCulture, out ptr->globalPose[i]);
		}
		sbyte* ptr3 = Attribute(element, "sensor");
		if (ptr3 != null)
		{
			FreeString(ptr->sensor);
			ptr->sensor = CopyString(ptr3);
		}
		for (TiXmlElement* ptr4 = FirstChildElement(element, "ColorLayer"); ptr4 != null; ptr4 = NextSiblingElement(ptr4, "ColorLayer"))
		{
			sbyte* ptr5 = Attribute(ptr4, "name");
			sbyte* ptr6 = Attribute(ptr4, "dataType");
			flag &= ptr5 != null && ptr6 != null && AddColorLayer(c, ptr, ptr5, ptr6) != null;
		}
		flag = flag && ReadBuffer(file, &ptr->points) && ReadBuffer(file, &ptr->flags);
		for (ColorLayerPtr* ptr7 = ptr->colorLayers._Myfirst; ptr7 < ptr->colorLayers._Mylast; ptr7++)
		{
			flag = flag && ReadBuffer(file, &ptr7->_Myptr->data);
		}
		if (!flag)
		{
			DeletePointCloud(ptr);
			return null;
		}
		return ptr;
	}
}
